using System.Collections.Generic;

namespace BLGKDEJNFOJIGKIKJCGNDKOGNHHFHIFJLMMO
{
    /// <summary>Sets the parameters of the bendable schedule for the subscription and the article providers at hand.</summary>
    public interface KKAEFPEFEKHEABFPBCFHNJLAJJHJKIMHFFJF
    {
        void NOPKLGKLMHDIAGDCPEOBGHJJNBEANMAFNNFL(bool hasTrialSubscription, List<string> availableArticleProviders);
    }
}
