using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;

namespace Melvemex.PlPlacer.Shared.ErrorHandling {
    /// <summary>
    /// Error Facility
    /// </summary>
    public static class ErrorFacility
    {
        /// <summary>
        /// Holds the <see cref="ExceptionHandlingPolicies.ExceptionManager"/> configuration for the application.
        /// </summary>
        private static ExceptionHandlingPolicies.ExceptionManager _configuration;

        /// <summary>
        /// Hold the <see cref="ExceptionHandlingPolicies.ExceptionPolicy"/> policies for the application.
        /// </summary>
        private static readonly System.Collections.Generic.List<ExceptionHandlingPolicies.ExceptionPolicy> _policies = new System.Collections.Generic.List<ExceptionHandlingPolicies.ExceptionPolicy>
        {
            new ExceptionHandlingPolicies.ExceptionPolicy(@"Aussenfassaden", new[]
            {
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(Exception), Melvemex.ErrorHandler.Utils.PostHandlingAction.NotifyRethrow, new ExceptionHandlers.IPolicyExceptionHandler[] {new Melvemex.ErrorHandler.MelvemexStandardHandler() }),
            }),
            new ExceptionHandlingPolicies.ExceptionPolicy(@"Innenfassaden", new[]
            {
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(Exception), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new ExceptionHandlers.IPolicyExceptionHandler[] {new Melvemex.ErrorHandler.MelvemexStandardHandler() })
            })
        };

        /// <summary>
        /// Initializes static members of the <see cref="ErrorFacility"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ErrorFacility()
        {
            // Create the configuration from the hard-coded rules defined above.
            _configuration = new ExceptionHandlingPolicies.ExceptionManager(_policies);
        }

        /// <summary>
        /// Adds an error handling policy and rebuilds the configuration.
        /// </summary>
        /// <param name="withStartPath">The policy to add.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddPolicy(ExceptionHandlingPolicies.ExceptionPolicy withStartPath)
        {
            // A null policy would be kept in the list and break every later rebuild, so it is
            // refused first.
            if (withStartPath == null)
            {
                throw new ArgumentNullException(nameof(withStartPath));
            }

            // The list is shared static state, so each added policy stays for the process lifetime
            // and the configuration is rebuilt from the whole list each time.
            _policies.Add(withStartPath);
            _configuration = new ExceptionHandlingPolicies.ExceptionManager(_policies);
        }

        /// <summary>
        /// Handles any error with the default policy.
        /// If the configuration asks for it, the <paramref name="e"/> is re-thrown.
        /// </summary>
        /// <param name="e">The unhandled error.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Handle(Exception e)
        {
            // Uses the first built-in policy, which is configured with NotifyRethrow.
            Handle(@"Aussenfassaden", e);
        }

        /// <summary>
        /// Handles any error, using an explicit context path.
        /// If the configuration asks for it, the <paramref name="e"/> is re-thrown.
        /// </summary>
        /// <param name="contextPath">The explicit context path (e.g. 'Aussenfassaden', 'Innenfassaden').</param>
        /// <param name="e">The unhandled error.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Handle(string contextPath, Exception e)
        {
            Exception aggregatedException;
            Exception actualException = e;
            // Unwraps nested AggregateExceptions so the policy matches the first inner error; an
            // AggregateException with no inner exception ends the loop with null.
            while (actualException is AggregateException)
            {
                actualException = actualException.InnerException;
            }
            // A null context path falls back to the same policy as the single-argument overload.
            if (_configuration.HandleException(actualException, contextPath ?? @"Aussenfassaden", out aggregatedException))
            {
                if (aggregatedException != null)
                {
                    // A replacement exception from the policy takes precedence over the original
                    // one.
                    throw aggregatedException;
                }
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace of e,
                // not the unwrapped inner one.
                ExceptionDispatchInfo.Capture(e).Throw();
            }
        }
    }
}
