using System.Collections.Generic;
using System.Linq;

namespace Melvemex.Shared.General.BL.ComparerSystem
{
    /// <summary>
    /// One result of a deep comparison: its message, how it is shown, its priority and the results
    /// of the parts compared under it.
    /// </summary>
    public class ResultLink
    {
        private readonly List<ResultLink> children = new List<ResultLink>();

        public ResultLink(string message, object tag, EVisibility visibility, int priority)
            : this(message, tag, visibility, null, priority)
        {
        }

        public ResultLink(string message, object tag, EVisibility visibility, string category, int priority = 0)
        {
            Message = message;
            Tag = tag;
            Visibility = visibility;
            Category = category;
            Priority = priority;
        }

        public string Message { get; set; }

        public object Tag { get; }

        public EVisibility Visibility { get; }

        public string Category { get; }

        public int Priority { get; set; }

        public IList<ResultLink> Children => children;

        /// <summary>
        /// A shown result is a difference; a group has differences when one of its entries has.
        /// </summary>
        public bool HasDifferences => Visibility == EVisibility.Visible || children.Any(c => c.HasDifferences);

        public void Add(ResultLink child) => children.Add(child);
    }
}
