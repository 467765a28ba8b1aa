using System;
using System.Collections.Generic;

namespace GenericComparers
{
    /// <summary>
    /// Equality by a comparison delegate. Without a hash-code delegate every item gets the same
    /// hash code, so equality is decided by the comparison alone.
    /// </summary>
    public class DelegateEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> comparison;

        private readonly Func<T, int> hashCodeGetter;

        public DelegateEqualityComparer(Func<T, T, bool> comparison, Func<T, int> hashCodeGetter)
        {
            if (comparison == null)
            {
                throw new ArgumentNullException(nameof(comparison));
            }
            this.comparison = comparison;
            this.hashCodeGetter = hashCodeGetter;
        }

        public bool Equals(T x, T y)
        {
            return comparison(x, y);
        }

        public int GetHashCode(T obj)
        {
            return hashCodeGetter == null ? 0 : hashCodeGetter(obj);
        }
    }
}
