namespace ExceptionHandlingPolicies
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A set of exception policies looked up by name.
    /// </summary>
    public class ExceptionManager
    {
        private readonly Dictionary<string, ExceptionPolicy> _policies =
            new Dictionary<string, ExceptionPolicy>();

        public ExceptionManager(IEnumerable<ExceptionPolicy> policies)
        {
            foreach (var policy in policies ?? throw new ArgumentNullException(nameof(policies)))
            {
                _policies[policy.PolicyName] = policy;
            }
        }

        /// <summary>
        /// Handles the exception under the named policy; true means the caller should rethrow
        /// (exceptionToThrow, when set, instead of the original).
        /// </summary>
        public bool HandleException(Exception exception, string policyName, out Exception exceptionToThrow)
        {
            ExceptionPolicy policy;
            if (policyName == null || !_policies.TryGetValue(policyName, out policy))
            {
                throw new ArgumentException(policyName, nameof(policyName));
            }

            return policy.Handle(exception, out exceptionToThrow);
        }
    }
}
