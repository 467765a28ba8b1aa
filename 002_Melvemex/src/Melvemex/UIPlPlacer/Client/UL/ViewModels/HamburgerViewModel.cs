namespace Melvemex.UIPlPlacer.Client.UL.ViewModels {
    using System;
    using global::Commands;
    using global::PlPlacer.Settings;
    using System.Collections.Generic;
    using System.Security.Claims;
    using System.Windows;
    using Melvemex.UIPlPlacer.Client.BL.AppInfo;
    using Melvemex.UIPlPlacer.Client.BL.Authentication;
    using Melvemex.UIPlPlacer.Client.BL.CommunicationChannel;
    using Melvemex.UIPlPlacer.Client.BL.Mail;
    using Melvemex.UIPlPlacer.Client.BL.Managers;
    using Melvemex.UIPlPlacer.Client.BL.Services;
    using Melvemex.UIPlPlacer.Client.BL.Session;
    using Melvemex.UIPlPlacer.Client.BL.Translations;
    using Melvemex.UIPlPlacer.Client.UL.Dialogs;
    using Melvemex.UIPlPlacer.Client.UL.Messages;
    
    
    /// <summary>
    /// Hamburger menu view model. It wires the menu commands, shows the user's e-mail and partner
    /// status from claims, and keeps the unread news count and the saved news date in step with the
    /// communication channel.
    /// </summary>
    public sealed class HamburgerViewModel : AccessViewModels.BaseViewModel {
        
        private readonly IAnalyticsManager _analyticsManager;
        
        private readonly IAuthenticationManager _authenticationManager;
        
        private readonly ICommunicationChannelManager _communicationChannelManager;
        
        private readonly ISettingsManager _settingsManager;
        
        private string _clientEmail;
        
        private int _unreadNewsCountForMenuItem;
        
        private bool _userIsContact;
        
        private RelayCommand _aboutCommand;
        
        private RelayCommand _supportCommand;
        
        private RelayCommand _communicationChannelCommand;
        
        private RelayCommand _contactUsCommand;
        
        private RelayCommand _documentationCommand;
        
        private RelayCommand _settingsCommand;
        
        private RelayCommand _signOutCommand;
        
        private System.EventHandler _languageLocalizationChanged;
        
        private System.EventHandler _signOut;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HamburgerViewModel() {
            _analyticsManager = ServiceLocator.GetInstance().Resolve<IAnalyticsManager>("638B5076-3A04-4A05-B85E-81433DCE7CEB");
            _authenticationManager = ServiceLocator.GetInstance().Resolve<IAuthenticationManager>("638B5076-3A04-4A05-B85E-81433DCE7CEB");
            _communicationChannelManager = ServiceLocator.GetInstance().Resolve<ICommunicationChannelManager>("638B5076-3A04-4A05-B85E-81433DCE7CEB");
            _settingsManager = ServiceLocator.GetInstance().Resolve<ISettingsManager>("638B5076-3A04-4A05-B85E-81433DCE7CEB");
            // The first-run flag is read before anything else is initialised, so the base class
            // has it from the start.
            IsFirstApplicationRun = _settingsManager.GetIsFirstApplicationRun();
            // Commands are created before the claims are read, so they already exist when the view
            // binds to them.
            InitCommands();
            SetUserIsContact();
            SetUserEmail();
            // The count is assigned through the property so that the change notification fires.
            UnreadNewsCountForMenuItem = _communicationChannelManager.GetUnreadCount();
            // The handler is attached only after the initial count is read, so the menu shows a
            // value even before the first change event arrives. It stays attached until
            // CloseCommunicationChannel removes it.
            _communicationChannelManager.AddUnreadCountChangedHandler(new UnreadCountChangedEventHandler(CommunicationChannelManagerOnUnreadCountChanged));
            // Start runs last, after the handler is in place, so no count change raised by
            // starting the channel is missed.
            _communicationChannelManager.Start();
        }
        
        public override RelayCommand AboutCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _aboutCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _aboutCommand = value;
            }
        }
        
        public override RelayCommand SelmeTroSupportCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _supportCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _supportCommand = value;
            }
        }
        
        public override string ClientEmail {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _clientEmail;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _clientEmail = value;
                RaisePropertyChanged("ClientEmail");
            }
        }
        
        public override RelayCommand CommunicationChannelCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _communicationChannelCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _communicationChannelCommand = value;
            }
        }
        
        public override RelayCommand ContactUsCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _contactUsCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _contactUsCommand = value;
            }
        }
        
        public override RelayCommand DocumentationCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _documentationCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _documentationCommand = value;
            }
        }
        
        public override RelayCommand SettingsCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _settingsCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _settingsCommand = value;
            }
        }
        
        public override RelayCommand SignOutCommand {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _signOutCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _signOutCommand = value;
            }
        }
        
        public override int UnreadNewsCountForMenuItem {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _unreadNewsCountForMenuItem;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _unreadNewsCountForMenuItem = value;
                RaisePropertyChanged("UnreadNewsCountForMenuItem");
            }
        }
        
        public override bool UserIsContact {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _userIsContact;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _userIsContact = value;
                RaisePropertyChanged("UserIsContact");
            }
        }
        
        public event System.EventHandler LanguageLocalizationChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                System.EventHandler a = _languageLocalizationChanged;
                System.EventHandler b;
                do {
                    b = a;
                    System.EventHandler c = ((System.EventHandler)(System.Delegate.Combine(b, value)));
                    // The handler list is swapped atomically. If another thread changed the field
                    // between the read and the exchange, CompareExchange returns the newer list
                    // and the loop combines again, so no concurrent subscription is lost.
                    a = System.Threading.Interlocked.CompareExchange(ref _languageLocalizationChanged, c, b);
                }
                while ((a != b));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                System.EventHandler a = _languageLocalizationChanged;
                System.EventHandler b;
                do {
                    b = a;
                    // The same compare-and-swap loop is used for removal. Removing a handler that
                    // is not subscribed leaves the list unchanged and ends the loop after one
                    // pass.
                    System.EventHandler c = ((System.EventHandler)(System.Delegate.Remove(b, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref _languageLocalizationChanged, c, b);
                }
                while ((a != b));
            }
        }
        
        public event System.EventHandler SignOut {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                System.EventHandler a = _signOut;
                System.EventHandler b;
                do {
                    b = a;
                    System.EventHandler c = ((System.EventHandler)(System.Delegate.Combine(b, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref _signOut, c, b);
                }
                while ((a != b));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                System.EventHandler a = _signOut;
                System.EventHandler b;
                do {
                    b = a;
                    System.EventHandler c = ((System.EventHandler)(System.Delegate.Remove(b, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref _signOut, c, b);
                }
                while ((a != b));
            }
        }
        
        /// <summary>
        /// Call this when the menu is torn down. Until then, the channel keeps calling this
        /// instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CloseCommunicationChannel() {
            // Stop comes before the handler is removed and before Close, so no count change
            // reaches this view model while the channel is shutting down.
            _communicationChannelManager.Stop();
            // The handler is removed with a fresh delegate built from the same method and target;
            // removal matches on target and method, so this detaches the one added in the
            // constructor.
            _communicationChannelManager.RemoveUnreadCountChangedHandler(new UnreadCountChangedEventHandler(CommunicationChannelManagerOnUnreadCountChanged));
            _communicationChannelManager.Close();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnCommunicationChannelWindowLoadedChanged() {
            System.DateTime a = _communicationChannelManager.GetLastUpdatedDate();
            // The check runs when the news window is loaded. It persists the channel's date only
            // if it differs from the saved one, as the change handler does.
            if ((_settingsManager.GetCommunicationChannelLastUpdatedDate() != a)) {
                OnCommunicationChannelUpdateDateChanged(a);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OpenSettings() {
            _analyticsManager.TrackEvent("214CF8BC-4C66-48E2-A2DF-72B18DE71F96", string.Empty);
            SettingsDialog k = new SettingsDialog(_settingsManager);
            SettingsViewModel a = k.ShowDialog();
            if ((a != null)) {
                // A missing result or a null DialogResult both count as cancelled, so nothing is
                // reconfigured.
                if (a.DialogResult.GetValueOrDefault()) {
                    if ((a.LanguageChanged || a.LocalizationChanged)) {
                        // The channel is reconfigured from the manager's current values before
                        // listeners are told, so subscribers that read the channel see the new
                        // language and localization.
                        _communicationChannelManager.Configure(_settingsManager.Localization, _settingsManager.Language);
                        _languageLocalizationChanged?.Invoke(this, System.EventArgs.Empty);
                        // UpdateLanguage runs only for a language change. A localization-only
                        // change still reconfigures the channel and raises the event.
                        if (a.LanguageChanged) {
                            UpdateLanguage();
                        }
                    }
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CommunicationChannelManagerOnUnreadCountChanged(object o, UnreadCountChangedEventArgs unreadCountChangedEventArgs) {
            UnreadNewsCountForMenuItem = unreadCountChangedEventArgs.GetUnreadCount();
            // The stored date is rewritten and saved only when it differs from the one in the
            // event, so repeated events with an unchanged date cause no save and no analytics
            // event.
            if ((_settingsManager.GetCommunicationChannelLastUpdatedDate() != unreadCountChangedEventArgs.GetLastUpdatedDate())) {
                OnCommunicationChannelUpdateDateChanged(unreadCountChangedEventArgs.GetLastUpdatedDate());
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitCommands() {
            // No CanExecute delegate is given, so every menu command is always enabled.
            AboutCommand = new RelayCommand(OpenAbout, null);
            SelmeTroSupportCommand = new RelayCommand(OpenSupportPortal, null);
            ContactUsCommand = new RelayCommand(OpenMail, null);
            DocumentationCommand = new RelayCommand(OpenDocumentation, null);
            CommunicationChannelCommand = new RelayCommand(OpenCommunicationChannelWindow, null);
            SettingsCommand = new RelayCommand(OpenSettings, null);
            SignOutCommand = new RelayCommand(Signout, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCommunicationChannelUpdateDateChanged(System.DateTime lastUpdatedDate) {
            _analyticsManager.TrackEvent("B57D33C7-22F8-497B-AB19-86157D335963", string.Empty);
            _settingsManager.SetCommunicationChannelLastUpdatedDate(lastUpdatedDate);
            _settingsManager.Save();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenAbout() {
            ServiceLocator.GetInstance().Resolve<IAboutService>("638B5076-3A04-4A05-B85E-81433DCE7CEB").ShowAbout();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenCommunicationChannelWindow() {
            System.DateTime a = _communicationChannelManager.OpenWindow();
            // Unlike the other two callers, this saves the returned date without comparing it, so
            // every time the window is opened an analytics event is tracked and the settings are
            // saved.
            OnCommunicationChannelUpdateDateChanged(a);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenDocumentation() {
            _analyticsManager.TrackEvent("3EE485FA-69AE-4BE2-A9F3-E6DFC167F2EF", string.Empty);
            try {
                string a = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string b = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string c = System.IO.Path.Combine(a, string.Format("Documentation_{0}_{1}.pdf", b, _settingsManager.Language));
                // If the first path is missing, the fallback file name is used. Its existence is
                // not checked, and the empty catch below swallows any failure from Process.Start.
                if ((System.IO.File.Exists(c) == false)) {
                    c = System.IO.Path.Combine(a, string.Format("Documentation_{0}_{1}.pdf", b, "de-DE"));
                }
                // Process.Start on a file path opens the file with whatever program the shell has
                // associated with it.
                System.Diagnostics.Process.Start(c);
            }
            catch {
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenMail() {
            _analyticsManager.TrackEvent("360A1511-D128-4544-B6AD-E33F5A044E66", string.Empty);
            string a = ServiceLocator.GetInstance().Resolve<IApplicationInfo>("638B5076-3A04-4A05-B85E-81433DCE7CEB").AppName;
            string b = _settingsManager.Language;
            // A message box appears only when no mail client could be opened. Its text is
            // translated into the settings language, with the app name as the format argument.
            if (!ServiceLocator.GetInstance().Resolve<IMailService>("638B5076-3A04-4A05-B85E-81433DCE7CEB").TryOpenMailClient()) {
                ITranslator c = ServiceLocator.GetInstance().Resolve<ITranslator>("638B5076-3A04-4A05-B85E-81433DCE7CEB");
                ServiceLocator.GetInstance().Resolve<IMessageBoxService>("638B5076-3A04-4A05-B85E-81433DCE7CEB").Show(c.Translate(1347420199, b, new object[] {
                                a}), c.Translate(1347420179, b), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.None);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenSupportPortal() {
            _analyticsManager.TrackEvent("EB7BB8E0-16D5-4E8A-BEC5-2C1CC5D06099", string.Empty);
            string a = "https://support.example/portal/8069/";
            if ((string.IsNullOrWhiteSpace(a) == false)) {
                // Only a string that starts with the http or https scheme, compared
                // case-sensitively, is handed to the shell. Anything else does nothing.
                if (a.StartsWith(System.Uri.UriSchemeHttp, System.StringComparison.Ordinal) | a.StartsWith(System.Uri.UriSchemeHttps, System.StringComparison.Ordinal)) {
                    System.Diagnostics.Process.Start(a);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetUserEmail() {
            // When there is no claim list, or the list is empty, the e-mail stays null. When there
            // are several claims, only the first is used.
            IReadOnlyList<Claim> a = _authenticationManager.GetClaims("Email");
            if (((a != null) 
                        && (a.Count > 0))) {
                ClientEmail = a[0].Value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetUserIsContact() {
            IReadOnlyList<Claim> a = _authenticationManager.GetClaims("ResellerOrPartner");
            if (((a != null) 
                        && (a.Count > 0))) {
                // The flag is true only when the first claim value begins with "Yes", matched
                // case-sensitively. With no claim, the flag keeps its default of false.
                UserIsContact = a[0].Value.StartsWith("Yes", System.StringComparison.Ordinal);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Signout() {
            // The session is ended before the sign-out, and subscribers are notified last, once
            // both have completed.
            ServiceLocator.GetInstance().Resolve<ISessionManager>("638B5076-3A04-4A05-B85E-81433DCE7CEB").EndSession();
            _authenticationManager.SignOut();
            _signOut?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
