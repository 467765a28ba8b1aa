/*
 * Holds client settings (language, localization, proxy credentials, a subscription string, a
 * product line placer and a channel update time) as plain properties, with no logic.
 */
using System;

namespace Melvemex.PlPlacer.Client.BL.Managers
{
    public sealed class Settings
    {
        public DateTime CommunicationChannelUpdateDate { get; set; }

        public string Language { get; set; }

        public string Localization { get; set; }

        public bool OpenSettingsWindow { get; set; }

        /// <summary>
        /// The type is qualified with its namespace because the property shares its name.
        /// </summary>
        public ProductLinePlacer.ProductLinePlacer ProductLinePlacer { get; set; }

        public string ProxyPassword { get; set; }

        public string ProxyUserName { get; set; }

        public string SubscriptionSettingsString { get; set; }
    }
}
