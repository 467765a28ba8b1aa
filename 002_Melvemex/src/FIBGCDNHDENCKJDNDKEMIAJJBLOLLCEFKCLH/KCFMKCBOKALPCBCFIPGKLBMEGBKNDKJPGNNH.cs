namespace FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A set of exception policies looked up by name.
    /// </summary>
    public class KCFMKCBOKALPCBCFIPGKLBMEGBKNDKJPGNNH
    {
        private readonly Dictionary<string, FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC> _policies =
            new Dictionary<string, FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC>();

        public KCFMKCBOKALPCBCFIPGKLBMEGBKNDKJPGNNH(IEnumerable<FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC> policies)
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
        public bool GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(Exception exception, string policyName, out Exception exceptionToThrow)
        {
            FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC policy;
            if (policyName == null || !_policies.TryGetValue(policyName, out policy))
            {
                throw new ArgumentException(policyName, nameof(policyName));
            }

            return policy.Handle(exception, out exceptionToThrow);
        }
    }
}
