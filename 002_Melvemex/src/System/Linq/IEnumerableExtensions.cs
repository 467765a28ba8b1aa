/*
 * Adds Distinct overloads that take delegates instead of an IEqualityComparer, wrap them in a
 * DelegateEqualityComparer, and hand it to the standard Enumerable.Distinct.
 */
using GenericComparers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    public static class IEnumerableExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> items, Func<T, T, bool> comparison)
        {
            // Passes null as the hash getter, which leaves the hashing to
            // DelegateEqualityComparer.
            return items.Distinct(new DelegateEqualityComparer<T>(comparison, null));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> items, Func<T, T, bool> comparison, Func<T, int> hashcodeGetter)
        {
            return items.Distinct(new DelegateEqualityComparer<T>(comparison, hashcodeGetter));
        }
    }
}
