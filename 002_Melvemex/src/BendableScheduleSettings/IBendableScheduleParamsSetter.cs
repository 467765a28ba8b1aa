using System.Collections.Generic;

namespace BendableScheduleSettings
{
    /// <summary>Sets the parameters of the bendable schedule for the subscription and the article providers at hand.</summary>
    public interface IBendableScheduleParamsSetter
    {
        void SetFilters(bool hasTrialSubscription, List<string> availableArticleProviders);
    }
}
