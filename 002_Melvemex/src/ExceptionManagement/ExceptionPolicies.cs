namespace ExceptionManagement
{
    using System;
    using System.Collections.Generic;
    using ExceptionHandlingPolicies;

    /// <summary>
    /// The process-wide exception policies: the configurator registers them at start-up, catch
    /// blocks hand their exception over by policy name.
    /// </summary>
    public static class ExceptionPolicies
    {
        private static readonly object SyncRoot = new object();

        private static readonly List<ExceptionPolicy> Policies = new List<ExceptionPolicy>();

        private static ExceptionManager _manager = new ExceptionManager(Policies);

        /// <summary>
        /// Registers a policy; one registered earlier under the same name is replaced.
        /// </summary>
        public static void RegisterPolicy(ExceptionPolicy policy)
        {
            if (policy == null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            lock (SyncRoot)
            {
                Policies.RemoveAll(p => p.PolicyName == policy.PolicyName);
                Policies.Add(policy);
                _manager = new ExceptionManager(Policies);
            }
        }

        /// <summary>
        /// Handles the exception under the named policy. Returns true when the caller should
        /// rethrow it; a replacement exception chosen by the policy is thrown here.
        /// </summary>
        public static bool HandleException(string policyName, Exception exception)
        {
            Exception exceptionToThrow;
            bool rethrow = _manager.HandleException(exception, policyName, out exceptionToThrow);
            if (exceptionToThrow != null)
            {
                throw exceptionToThrow;
            }

            return rethrow;
        }
    }
}
