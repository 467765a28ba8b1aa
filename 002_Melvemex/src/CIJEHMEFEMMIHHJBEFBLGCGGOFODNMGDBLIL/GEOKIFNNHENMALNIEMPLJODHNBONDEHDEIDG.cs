using System;
using System.IO;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using IDShellOperations = KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    public class GEOKIFNNHENMALNIEMPLJODHNBONDEHDEIDG : JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI
    {
        #region Fields

        /// <summary>
        /// Both dependencies are set only by the constructor and used on every call, and neither
        /// method checks them for null.
        /// </summary>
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
            // The format gets the message key as its first argument and the language as its
            // second. For example, with language "de" a missing file leads to a second path with
            // "en" in that slot, in the same folder.
            string messageBoxPath = Path.Combine(_pluginLicensingData.PluginFolder(),
                                                 String.Format(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8116), message, _pluginLicensingData.Language));
            // Only the localized file is tested, and the English path is used as built.
            if (!File.Exists(messageBoxPath))
            {
                messageBoxPath = Path.Combine(_pluginLicensingData.PluginFolder(),
                                              String.Format(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8116), message, "en"));
            }

            // The title, the resolved path and the fixed value 475 go to the shell operation.
            _shellOperations.FGLIECMKCJHCCNBHJILKHEOLMEABHFKCNOMJ(title, messageBoxPath, 475);
        }

        /// <summary>The notice the command base shows when the licence check refuses the use.</summary>
        void JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI.PFGBKPDAODCEDJNBBIOCOLEEKODPDDJDIAKA(string title, string message) => ShowCopyrightNotice(title, message);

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

            // This differs from ShowCopyrightNotice only in the shell operation it calls and the
            // fixed value, 290.
            _shellOperations.NJHFLDFLCABIEAOFDOANCCENLHFJGDNNHHOC(title, messageBoxPath, 290);
        }

        #endregion
    }
}
