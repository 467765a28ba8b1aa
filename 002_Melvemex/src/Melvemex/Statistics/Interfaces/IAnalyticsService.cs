using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvemex.Statistics.Interfaces
{
    /// <summary>
    /// Reports one analytics event (implemented by Odyssey.Service.AnalyticsService).
    /// </summary>
    public interface IAnalyticsService
    {
        Task TryReportAsync(IEnumerable<AnalyticsParameter> parameters);
    }
}
