/*
 * Equality comparer for Claim objects, with a switch that narrows equality to type and value only.
 */
using System.Collections.Generic;

using System.Security.Claims;

using System.Runtime.CompilerServices;

namespace IdentityModel
{
    /// <summary>
    /// Simple claim comparer that only compares type, value, issuer and value type
    /// </summary>
    public class ClaimComparer : IEqualityComparer<Claim>
    {
        /// <summary>
        /// False by default, which also requires Issuer and ValueType to match.
        /// </summary>
        private readonly bool _valueAndTypeOnly;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClaimComparer()
        {
            _valueAndTypeOnly = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClaimComparer(bool compareValueAndTypeOnly)
        {
            _valueAndTypeOnly = compareValueAndTypeOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Claim x, Claim y)
        {
            // Two nulls count as equal, and a null never equals a claim.
            if (x == null && y == null) return true;
            if (x == null && y != null) return false;
            if (x != null && y == null) return false;

            if (_valueAndTypeOnly)
            {
                return x.Type == y.Type && x.Value == y.Value;
            }

            return x.Type == y.Type && x.Value == y.Value && x.Issuer == y.Issuer && x.ValueType == y.ValueType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(Claim claim)
        {
            if (claim == null) return 0;

            // Only Type and Value are hashed, and every equal pair shares them in both modes, so
            // equal claims always hash alike; a null Type or Value contributes 0.
            return (claim.Type?.GetHashCode() ?? 0) ^ (claim.Value?.GetHashCode() ?? 0); 
        }
    }
}
