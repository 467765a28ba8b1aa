using System.Collections.Generic;

namespace Melvemex.Statistics.Interfaces
{
    /// <summary>
    /// Further rules an event must meet before it is sent; Validate throws when one is broken.
    /// </summary>
    public interface IAnalyticsRequestFilter
    {
        void Validate(IEnumerable<AnalyticsParameter> parameters);
    }
}
