using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvemex.Shared.General.BL.ComparerSystem
{
    /// <summary>
    /// Base of the deep comparers: compares two sequences pair by pair (in their order) and
    /// collects the results under a group result.
    /// </summary>
    public abstract class ALDeepComparer
    {
        protected ALDeepComparer(List<string> ignorableParameters, Func<object, object> extensionClosure)
        {
        }

        /// <summary>
        /// Pairs the items of both sequences in order, leaving out those the filter ignores, and
        /// adds the comparison of each pair to <paramref name="group"/>. Sequences of different
        /// length add a difference for the count. With <paramref name="stopAtFirstDifference"/>
        /// the pairing ends at the first pair that differs.
        /// </summary>
        public ResultLink EnumerablesEqual<T>(IEnumerable<T> first, IEnumerable<T> second, Func<T, T, ResultLink> compare,
            ResultLink group, Func<T, bool> ignore, bool stopAtFirstDifference)
        {
            var left = (first ?? Enumerable.Empty<T>()).Where(item => ignore == null || !ignore(item)).ToList();
            var right = (second ?? Enumerable.Empty<T>()).Where(item => ignore == null || !ignore(item)).ToList();

            if (left.Count != right.Count)
            {
                group.Add(new ResultLink(left.Count + " / " + right.Count, null, EVisibility.Visible, group.Priority));
            }

            for (int i = 0; i < Math.Min(left.Count, right.Count); i++)
            {
                var result = compare(left[i], right[i]);
                group.Add(result);
                if (stopAtFirstDifference && result.HasDifferences)
                {
                    break;
                }
            }

            return group;
        }
    }
}
