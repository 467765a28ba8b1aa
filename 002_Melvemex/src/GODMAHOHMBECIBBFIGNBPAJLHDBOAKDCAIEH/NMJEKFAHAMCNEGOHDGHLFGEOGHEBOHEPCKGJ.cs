namespace GODMAHOHMBECIBBFIGNBPAJLHDBOAKDCAIEH
{
    using System;
    using System.Collections.Generic;
    using FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH;

    /// <summary>
    /// The process-wide exception policies: the configurator registers them at start-up, catch
    /// blocks hand their exception over by policy name.
    /// </summary>
    public static class NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ
    {
        private static readonly object SyncRoot = new object();

        private static readonly List<FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC> Policies = new List<FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC>();

        private static KCFMKCBOKALPCBCFIPGKLBMEGBKNDKJPGNNH _manager = new KCFMKCBOKALPCBCFIPGKLBMEGBKNDKJPGNNH(Policies);

        /// <summary>
        /// Registers a policy; one registered earlier under the same name is replaced.
        /// </summary>
        public static void MNLMFHIFOHLNLMFNPANDKMOFFNHBEKJLJMOL(FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC policy)
        {
            if (policy == null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            lock (SyncRoot)
            {
                Policies.RemoveAll(p => p.PolicyName == policy.PolicyName);
                Policies.Add(policy);
                _manager = new KCFMKCBOKALPCBCFIPGKLBMEGBKNDKJPGNNH(Policies);
            }
        }

        /// <summary>
        /// Handles the exception under the named policy. Returns true when the caller should
        /// rethrow it; a replacement exception chosen by the policy is thrown here.
        /// </summary>
        public static bool GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(string policyName, Exception exception)
        {
            Exception exceptionToThrow;
            bool rethrow = _manager.GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(exception, policyName, out exceptionToThrow);
            if (exceptionToThrow != null)
            {
                throw exceptionToThrow;
            }

            return rethrow;
        }
    }
}
