using System;
using System.IO;
using System.Reflection;
using System.Windows;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using Melvemex.PlPlacer.Client.BL.ProductLinePlacer;
using Melvemex.PlPlacer.Client.Initialization;
using Melvemex.SubscriptionSystem.Enums;
using PlPlacer.Common;
using PlPlacer.Translation;

namespace Melvemex.PlPlacer.UIClient.BL
{
    /// <summary>
    /// The user settings as the main form reads and writes them: the store the loader registered
    /// (IUserSettingsStore, implemented by MyResources) for language, localization and the saved selection,
    /// and the add-in's key/value settings file for AppSettings.
    /// </summary>
    public class SettingsManager
    {
        private readonly IUserSettingsStore _store = ViewModelLocator.Instance.Resolve<IUserSettingsStore>();

        public string Language => _store.Language;

        public string Localization => _store.Localization;

        public KeyValueSettings AppSettings => KeyValueSettings.GetInstance();

        public void SetLocalization(string localization) => _store.SetLocalization(localization);

        /// <summary>The selection saved when the main form last closed cleanly; null when none was saved.</summary>
        public ProductLinePlacer ReadProductlinePlacer() => ((Melvemex.PlPlacer.Implementation.MyResources)_store).ProductLinePlacer;

        public void SaveProductlinePlacer(ProductLinePlacer productLinePlacer) => ((Melvemex.PlPlacer.Implementation.MyResources)_store).ProductLinePlacer = productLinePlacer;

        public void SaveAppSettings() => _store.WriteSettingsFile();

        /// <summary>
        /// Whether manufacturers granted to the user are waiting to be authorised. Neither the
        /// licence object (JHJJLENG…) nor its server client carries manufacturer grants, so no
        /// grant is known: false.
        /// </summary>
        public bool CanIncomingManufacturerBeAuthorized() => false;

        /// <summary>Whether granted manufacturers were authorised; false for the same reason.</summary>
        public bool AreIncomingManufacturersAuthorized() => false;
    }

    /// <summary>Raised when the user goes to the store from a subscription prompt.</summary>
    public class StoreEventArgs : EventArgs
    {
    }

    /// <summary>The subscription check was stopped because the sign-in certificate was refused.</summary>
    public class OwinOnStopCertificateException : Exception
    {
    }

    /// <summary>The subscription check was stopped because the user is not authorised.</summary>
    public class OwinOnStopAuthorizationException : Exception
    {
        public OwinOnStopAuthorizationException(Exception innerException) : base(innerException.Message, innerException) { }
    }

    /// <summary>The subscription check was stopped because the subscription time ran out.</summary>
    public class OwinOnStopSubscriptionTimeExpiredException : Exception
    {
        public OwinOnStopSubscriptionTimeExpiredException(Exception innerException) : base(innerException.Message, innerException) { }
    }

    /// <summary>
    /// The subscription state as the main form asks for it: each answer is the licence object's
    /// the loader registered (JHJJLENG…, resolved on each call), and a store page that object
    /// opens while the main form listens is the main form's store event.
    /// </summary>
    public class ClientSubscriptionService
    {
        private EventHandler<StoreEventArgs> onStoreEvent;

        private static JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM Licence => ViewModelLocator.Instance.Resolve<JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>();

        public event EventHandler<StoreEventArgs> OnStoreEvent
        {
            add
            {
                if (onStoreEvent == null)
                {
                    Licence.BDNJONFPKPLEGJJGJBHINJPIAGCOMPJDIGJK(RaiseStoreEvent);
                }
                onStoreEvent += value;
            }
            remove
            {
                onStoreEvent -= value;
                if (onStoreEvent == null)
                {
                    Licence.AOJIEKAHJEHFIAOPCFJPABEEKDOLMKGNENOH(RaiseStoreEvent);
                }
            }
        }

        /// <summary>True while the licence is in force (for the generic product: a trial or plan with days left).</summary>
        public bool IsGenericLocked() => Licence.AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK();

        public SubscriptionType GetRole() => Licence.HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG();

        /// <summary>
        /// The licence check when the main form opens: an expired plan or trial stops it as
        /// time expired, any other refusal of the licence as not authorised.
        /// </summary>
        public void OnWindowLoaded()
        {
            try
            {
                Licence.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
            }
            catch (FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN ex) when (ex is HFAJCDCILPGIKCKBFJOIPFKKABIKCOKNFGMI || ex is EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK)
            {
                throw new OwinOnStopSubscriptionTimeExpiredException(ex);
            }
            catch (FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN ex)
            {
                throw new OwinOnStopAuthorizationException(ex);
            }
        }

        /// <summary>Sends the user to the store's subscribe page.</summary>
        public void UpdateOrderStoreUrl() => Licence.LPKEKBBALAFEMALDMAOIDJJFFIOBAIOBJHAM();

        /// <summary>Tells the listeners that the user went to the store.</summary>
        private void RaiseStoreEvent(object sender, BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI e) => onStoreEvent?.Invoke(this, new StoreEventArgs());
    }

    /// <summary>
    /// The subscription prompts of the main form, shown as message boxes over Revit's window (the
    /// message-box service the loader registered).
    /// </summary>
    public class SubscriptionService
    {
        /// <summary>Tells a user of the generic product that the function is not open to them.</summary>
        public void ShowMessagesToGeneric(string sentence, string role)
        {
            ViewModelLocator.Instance.Resolve<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>()
                .ShowMessageBox(sentence, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>Tells the user that the manufacturer needs a subscription (the subscribe-now text).</summary>
        public void ShowMessagesCanAuthorize(string manufacturer, string role)
        {
            string language = ViewModelLocator.Instance.Resolve<SettingsManager>().Language;
            string text = ViewModelLocator.Instance.Resolve<TranslationManager>()
                .GetStringFromDictionary(PPStrings.PP_SUBSCRIPTION_PAGE_ACCESS_TO_MANUFACTURERS_MAIN_MESSAGE, language);
            ViewModelLocator.Instance.Resolve<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>()
                .ShowMessageBox(text, manufacturer, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }

    /// <summary>
    /// Where the tag families are installed: a folder beside the assembly, as the schedule templates'
    /// folder is. Its name is not in the tree, so it is the placeholder of its key; the tags menu is
    /// available when the folder is there.
    /// </summary>
    public class PackageService
    {
        public string GetTagPackagePath() => Path.Combine(Path.GetDirectoryName(typeof(PackageService).Assembly.Location), HiddenStrings.Placeholder.Key("PackageService.TagPackageFolder"));
    }

    /// <summary>Marks errors of the client layer (the main form's selections).</summary>
    public class ClientException : Exception
    {
    }

    /// <summary>
    /// Decides where errors handled without a window go: each kind of exception is written to a log
    /// file named after it, e.g. ClientException.log.
    /// </summary>
    public class ExceptionHandler
    {
        public string HandleExceptionsWithoutWindows(Exception kind) => kind.GetType().Name + ".log";
    }
}
