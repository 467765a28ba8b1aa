/*
 * Opens the subscription dialogs (start trial, expired pop-up, subscribe-now) as modal windows.
 * Each Show method checks its arguments and builds the window, binding it to a view model that
 * gets the shared subscription service. It then passes the window to ShowDialogWindow.
 * ShowDialogWindow prepares the window with an inherited call and picks an owner if none is set.
 * It keeps the window in DMPDDJFMKNJAABMBEPCELPLMFLJMAELPPEGC only while the dialog is open.
 * Subscribe-now windows start loading the given URL before they are shown, and they stop their
 * browser when closing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using ECIBAHPGCBGCFFDMEAFEILNLAPJFDHLIAFEM;
using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;
using Melvemex.Client.SubscriptionSystem.MVVM;
using Melvemex.SubscriptionSystem.Enums;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using NOPELDJEKGCBNJGIGHLHNDMAPKHBFPLCPHNB;

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    internal class SubscriptionWindowConnector : LEGBPLHNPODCIMKKPKPDKAIKMOAFBJDEAMJB, DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK
    {
        /// <summary>
        /// Shared by every view model created here. The constructor rejects null, so the Show
        /// methods pass it on without further checks.
        /// </summary>
        private readonly LNLIFGMBILHMPHLBOMBMALHHOEBGFHPDAGCP _subscriptionService;

        /// <summary>
        /// Win32 call that returns the handle of the current foreground window. Only
        /// GetForegroundOwner uses it.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// parentHandle goes straight to the base constructor unchecked; only subscriptionService
        /// is validated here.
        /// </summary>
        internal SubscriptionWindowConnector(LNLIFGMBILHMPHLBOMBMALHHOEBGFHPDAGCP subscriptionService, IntPtr parentHandle)
            : base(parentHandle)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            if (subscriptionService == null)
            {
                throw new System.ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209710));
            }
            _subscriptionService = subscriptionService;
        }

        /// <summary>
        /// Explicit interface members, each forwarding its arguments unchanged to the matching
        /// public method below.
        /// </summary>
        void DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK.IJGJGPCHPDMEKNNFNNPMIANPLMGPIPDOBEMP() => ShowStartTrial();
        void DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK.JGMNJGFADHPAICMFKEBHBLHAFPHKPOOCGLOI(SubscriptionType subscriptionType) => ShowExpiredPopUp(subscriptionType);
        void DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK.NCAANMCAPPBMGAFNLGLPGGJCJLBCHKMBHLHJ(int daysLeft, SubscriptionType subscriptionType) => ShowExpiredPopUp(daysLeft, subscriptionType);
        void DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK.AHIFGFEEHGFNHHOGDLCNNHONOGOGLFFBDHIH(string name, string url, int height) => ShowSubscribeNowForApplication(name, url, height);
        void DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK.DIPIMIMGDMDCMKCCOJDENPDBDKOBPPOABBBA(string name, string url, int height) => ShowSubscribeNowForFunctionality(name, url, height);
        void DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK.FBHEKHIEMMMNFMOLBLCFHOIGBLJCMMDKCDHJ(string name, string url, int height) => ShowSubscribeNowForManufacturer(name, url, height);

        public void ShowStartTrial()
        {
            StartTrialWindow window = new StartTrialWindow
            {
                DataContext = new StartTrialWindowViewModel(_subscriptionService)
            };
            ShowDialogWindow(window);
        }

        public void ShowExpiredPopUp(int daysLeft, SubscriptionType subscriptionType)
        {
            // None and Free throw ArgumentOutOfRangeException before any window or view model is
            // created.
            if (subscriptionType == SubscriptionType.None || subscriptionType == SubscriptionType.Free)
            {
                throw new System.ArgumentOutOfRangeException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209732));
            }
            ExpiredPopUpWindow window = new ExpiredPopUpWindow
            {
                DataContext = new ExpiredPopUpWindowViewModel(_subscriptionService, daysLeft, subscriptionType)
            };
            ShowDialogWindow(window);
        }

        public void ShowExpiredPopUp(SubscriptionType subscriptionType)
        {
            if (subscriptionType == SubscriptionType.None || subscriptionType == SubscriptionType.Free)
            {
                throw new System.ArgumentOutOfRangeException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209732));
            }
            // The type is checked here as well, then -1 stands in for daysLeft. For example,
            // ShowExpiredPopUp(t) ends up as ShowExpiredPopUp(-1, t).
            ShowExpiredPopUp(-1, subscriptionType);
        }

        public void ShowSubscribeNowForApplication(string name, string url, int height)
        {
            ValidateBrowserArguments(url, height);
            SubscribeNowExplainedWindow window = new SubscribeNowExplainedWindow
            {
                DataContext = SubscribeNowExplainedViewModel.CreateForApplication(_subscriptionService, name, height)
            };
            // The handler is attached before the dialog opens, so the browser is stopped on close.
            // The handler removes itself when it runs.
            window.Closing += new System.ComponentModel.CancelEventHandler(OnSubscribeNowWindowClosing);
            // Navigation starts before ShowDialog, which blocks until the window closes. new Uri
            // throws UriFormatException when the text is not an absolute URI.
            window.Browser.Navigate(new Uri(url));
            ShowDialogWindow(window);
        }

        public void ShowSubscribeNowForFunctionality(string name, string url, int height)
        {
            ValidateBrowserArguments(url, height);
            SubscribeNowExplainedWindow window = new SubscribeNowExplainedWindow
            {
                DataContext = SubscribeNowExplainedViewModel.CreateForFunctionality(_subscriptionService, name, height)
            };
            window.Closing += new System.ComponentModel.CancelEventHandler(OnSubscribeNowWindowClosing);
            window.Browser.Navigate(new Uri(url));
            ShowDialogWindow(window);
        }

        public void ShowSubscribeNowForManufacturer(string name, string url, int height)
        {
            ValidateBrowserArguments(url, height);
            SubscribeNowExplainedWindow window = new SubscribeNowExplainedWindow
            {
                DataContext = SubscribeNowExplainedViewModel.CreateForManufacturer(_subscriptionService, name, height)
            };
            window.Closing += new System.ComponentModel.CancelEventHandler(OnSubscribeNowWindowClosing);
            window.Browser.Navigate(new Uri(url));
            ShowDialogWindow(window);
        }

        /// <summary>
        /// Virtual, so a subclass can change how all five dialogs are shown.
        /// </summary>
        protected virtual void ShowDialogWindow(Window window)
        {
            JHNJHGNPAAPLGEMPHKBJHJLLKCCICKEGHDDM(window);
            // An owner that is already set, for example by the call above, is kept. Otherwise the
            // foreground WPF window becomes owner, or none if it is not found.
            if (window.Owner == null)
            {
                window.Owner = GetForegroundOwner();
            }
            // Close and Remove run even if ShowDialog throws, so the window is never left in the
            // collection after this method returns.
            try
            {
                DMPDDJFMKNJAABMBEPCELPLMFLJMAELPPEGC.Add(window);
                window.ShowDialog();
            }
            finally
            {
                window.Close();
                DMPDDJFMKNJAABMBEPCELPLMFLJMAELPPEGC.Remove(window);
            }
        }

        private static Window GetForegroundOwner()
        {
            Window window = null;
            IntPtr foregroundHandle = GetForegroundWindow();
            if (foregroundHandle != System.IntPtr.Zero)
            {
                // FromHwnd returns null when the handle has no WPF HwndSource in this process,
                // such as another application's window, which leaves the owner null. The cast
                // throws if the root visual is not a Window.
                window = (Window)HwndSource.FromHwnd(foregroundHandle)?.RootVisual;
            }
            return window;
        }

        /// <summary>
        /// Stops the embedded browser so the page does not keep loading after the dialog closes.
        /// </summary>
        private void OnSubscribeNowWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (sender as SubscribeNowExplainedWindow).Closing -= new System.ComponentModel.CancelEventHandler(OnSubscribeNowWindowClosing);
            (sender as SubscribeNowExplainedWindow).Browser.Stop();
        }

        /// <summary>
        /// Runs before any subscribe-now window is built. A null, empty or whitespace URL throws. A
        /// height of 289 throws, while 290 passes. name is not checked.
        /// </summary>
        private void ValidateBrowserArguments(string url, int height)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new System.ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209768));
            }
            if (height < 290)
            {
                throw new System.ArgumentOutOfRangeException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209796));
            }
        }
    }
}
