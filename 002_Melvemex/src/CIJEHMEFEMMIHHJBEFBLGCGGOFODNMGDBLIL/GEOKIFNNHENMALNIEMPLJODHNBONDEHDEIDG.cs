using System;
using System.IO;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    public class GEOKIFNNHENMALNIEMPLJODHNBONDEHDEIDG : JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI
    {
        #region Fields

        private readonly PluginLicensingData? _pluginLicensingData = default;

        private readonly IDShellOperations? _shellOperations = default;

        #endregion

        #region Constructors

        public
        GEOKIFNNHENMALNIEMPLJODHNBONDEHDEIDG(PluginLicensingData pluginLicensingData, IDShellOperations shellOperations)
        {
            _pluginLicensingData = pluginLicensingData;

            _shellOperations = shellOperations;
        }

        #endregion

        #region Methods

        public
        void ShowCopyrightNotice(string? title, string? message)
        {
            // The file name is built from the formatted pattern with the message and the current
            // language; if that file is missing, the English file is used instead.
            string messageBoxPath = Path.Combine(_pluginLicensingData.PluginFolder(),
                                                 String.Format(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8116), message, _pluginLicensingData.Language));
            if (!File.Exists(messageBoxPath))
            {
                messageBoxPath = Path.Combine(_pluginLicensingData.PluginFolder(),
                                              String.Format(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8116), message, "en"));
            }

            // The third argument is passed through unchanged to the shell call.
            _shellOperations.ExternalCall(title, messageBoxPath, 475);
        }

        public
        void ShowDisclaimer(string? title, string? message)
        {
            string messageBoxPath = Path.Combine(_pluginLicensingData.PluginFolder(),
                                                 String.Format(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8116), message, _pluginLicensingData.Language));
            if (!File.Exists(messageBoxPath))
            {
                messageBoxPath = Path.Combine(_pluginLicensingData.PluginFolder(),
                                              String.Format(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8116), message, "en"));
            }

            _shellOperations.ShowDisclaimer(title, messageBoxPath, 290);
        }

        #endregion
    }
}
