/*
 * Backs an About dialog in WPF. The constructor resolves settings and translation services from
 * UiManager, loads the window title and OK button text in the configured language, wires the two
 * commands, and decides once whether a server connection string is shown. The Version,
 * ApplicationName and license-text properties are computed on each read. OkCommand sets
 * DialogResult to true, and OpenLicenceTermsLinkCommand sends the fixed terms URL through
 * OpenLink, which accepts only web addresses and logs failures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Autodesk.Revit.UI;
using Melvemex.Apps.PresentationFramework.MVVM;
using Melvemex.Apps.PresentationFramework.Commands;
using PlPlacer.Translation;
using Melvemex.Apps.PresentationFramework.Settings;
using Melvemex.ULPlPlacerSystem.Vendor;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        private readonly IAppSettingsManager _settingsManager;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// LicenceTermsFirstPart joins these three paragraphs, with a blank line between each pair.
        /// </summary>
        private const string LICENSE_TERMS_FIRST_PARAGRAPH = "All use of this Software is subject to the Melvemex General Terms and Conditions accepted upon installation of this Software and/or packaged with the Software.";
        private const string LICENSE_TERMS_SECOND_PARAGRAPH = "Copyright © 1997-2018 Melvemex and its licensors. All rights reserved. " +
                                                              "Mirinor is a registered trade mark of Melvemex. " +
                                                              "All other brand and product names are (registered) trademarks of their respective holders.";
        private const string LICENSE_TERMS_THIRD_PARAGRAPH = "Certain trademarks are property of their respective owners and are used by permission. All rights reserved. " +
                                                             "This also applies to libraries from third parties that has been used. \r\n" +
                                                             "Third party notices, terms and conditions pertaining to third party software can be found at(";
        private const string NEW_LINE = "\r\n";

        private string okButtonText;
        public DelegateCommand OkCommand { get; private set; }
        public DelegateCommand OpenLicenceTermsLinkCommand { get; private set; }

        /// <summary>
        /// This URL starts with the HTTPS scheme, so it passes OpenLink's prefix check.
        /// </summary>
        public string LicenceTermsLinkText { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return @"https://melvemex.com/general-terms-and-conditions/"; } }

        public string LicenceTermsSecondPart { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return string.Empty; } }

        /// <summary>
        /// Both fields are set only in the constructor and do not change afterwards.
        /// </summary>
        private readonly string _serverConnection;
        private readonly bool _serverConnectionVisibility;

        public string ServerConnection { [MethodImpl(MethodImplOptions.NoInlining)] get { return _serverConnection; } }

        public bool ServerConnectionVisibility { [MethodImpl(MethodImplOptions.NoInlining)] get { return _serverConnectionVisibility; } }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // For example, settings version "2.1" gives "- 2.1 - DEVELOP" in debug mode and "-
                // 2.1" otherwise.
                var isDev = UiManager.Instance.GetService<IAppEnvironment>().IsDebugModeActive();
                var develop = isDev ? " - DEVELOP" : string.Empty;

                return $"- {_settingsManager.Version}{develop}";
            }
        }

        public string ApplicationName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return $"{UiManager.Instance.GetService<IAppEnvironment>().AppName}";
            }
        }

        public string OkButtonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return okButtonText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { okButtonText = value; }
        }

        /// <summary>
        /// Each NEW_LINE is a CRLF, so two in a row leave an empty line between paragraphs.
        /// </summary>
        public string LicenceTermsFirstPart { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return $"{LICENSE_TERMS_FIRST_PARAGRAPH}{NEW_LINE}{NEW_LINE}" +
                     $"{LICENSE_TERMS_SECOND_PARAGRAPH}{NEW_LINE}{NEW_LINE}" +
                     $"{LICENSE_TERMS_THIRD_PARAGRAPH}"; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutViewModel()
        {
            // Both services must be assigned before LoadTranslations, which reads both of them.
            _settingsManager = UiManager.Instance.GetService<IAppSettingsManager>();
            _translationManager = UiManager.Instance.GetService<ITranslationManager>();

            LoadTranslations();

            OkCommand = new DelegateCommand(OK);
            OpenLicenceTermsLinkCommand = new DelegateCommand(OpenLicenceTermsLink);

            // This translation is looked up without a language argument and is used only as the
            // comparison value below.
            string Comparand = _translationManager.GetDaltavoTranslation(1003730546);

            // If the connection string matches Comparand ignoring case, ServerConnection is empty
            // and ServerConnectionVisibility is false. Any other value is shown with visibility
            // true.
            _serverConnection = String.Equals(Comparand, CommandManager.Instance.GetConnectionString(), StringComparison.OrdinalIgnoreCase) ? string.Empty : CommandManager.Instance.GetConnectionString();
            _serverConnectionVisibility = !String.Equals(Comparand, CommandManager.Instance.GetConnectionString(), StringComparison.OrdinalIgnoreCase);            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTranslations()
        {
            // The language is read once, so both texts use the same language.
            var language = _settingsManager.Language;

            WindowTitle = _translationManager.GetDaltavoTranslation(1347420161, language);
            OkButtonText = _translationManager.GetDaltavoTranslation(1347420196, language);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenLink(object param)
        {            
            // The pattern match returns early on null or on any non-string parameter.
            if (!(param is string uri)) return;

            if (string.IsNullOrWhiteSpace(uri)) return;
            
            if (uri.StartsWith(Uri.UriSchemeHttp, StringComparison.Ordinal) ||
                uri.StartsWith(Uri.UriSchemeHttps, StringComparison.Ordinal))
            {
                try
                {                    
                    // Hands the address to the shell, which opens it in the default handler.
                    System.Diagnostics.Process.Start(uri);
                }
                catch (Exception exception)
                {
                    // The URL is attached to the exception's data so that the log entry records
                    // which address failed. The exception is not rethrown, so the dialog stays
                    // usable.
                    exception.Data.Add(@"Url", param);
                    LogManager.Error(@"Failed to open a URL", exception);
                }                
            }            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OK()
        {
            // Accepting the dialog changes no other state.
            DialogResult = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenLicenceTermsLink()
        {
            OpenLink(LicenceTermsLinkText);
        }
    }
}
