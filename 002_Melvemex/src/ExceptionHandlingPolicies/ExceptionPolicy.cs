namespace ExceptionHandlingPolicies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A named exception policy: its entries, one per exception type.
    /// </summary>
    public class ExceptionPolicy
    {
        private readonly Dictionary<Type, ExceptionPolicyEntry> _entries;

        public ExceptionPolicy(string policyName, IEnumerable<ExceptionPolicyEntry> entries)
        {
            PolicyName = policyName ?? throw new ArgumentNullException(nameof(policyName));
            _entries = (entries ?? throw new ArgumentNullException(nameof(entries))).ToDictionary(e => e.ExceptionType);
        }

        public string PolicyName { get; }

        /// <summary>
        /// The entry for the exception's own type or, failing that, for its nearest base type.
        /// </summary>
        public ExceptionPolicyEntry FindEntry(Type exceptionType)
        {
            for (var type = exceptionType; type != null && type != typeof(object); type = type.BaseType)
            {
                ExceptionPolicyEntry entry;
                if (_entries.TryGetValue(type, out entry))
                {
                    return entry;
                }
            }

            return null;
        }

        /// <summary>
        /// Handles the exception with its entry. With no entry for it the caller is told to
        /// rethrow.
        /// </summary>
        public bool Handle(Exception exception, out Exception exceptionToThrow)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            var entry = FindEntry(exception.GetType());
            if (entry == null)
            {
                exceptionToThrow = null;
                return true;
            }

            return entry.Handle(exception, out exceptionToThrow);
        }
    }
}
