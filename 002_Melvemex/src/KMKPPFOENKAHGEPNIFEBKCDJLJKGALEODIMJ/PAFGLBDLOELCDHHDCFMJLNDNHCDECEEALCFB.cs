/*
 * Enforces product subscription status and opens purchase, renewal and subscribe pages for a
 * product. Both constructors validate their arguments and then call Initialize, which stores the
 * settings and loads a notification state from the injected storage as JSON. The status check
 * reads the subscription list from the base class, asks the presenter to show expiry notices and
 * throws a distinct exception for pre-trial, expired-subscription and expired-trial states. Every
 * change to the notification state is saved back through the same storage, so "already notified"
 * and "last warned" survive restarts. Opened URLs are reported through a thread-safe event.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Melvemex.SubscriptionSystem.Enums;
using Melvemex.SubscriptionSystem.Models;
using static MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE;

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    public class PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB : LANEKANIOLBBGJDNNAAEOGKEBGAMACAKIANP, NOPELDJEKGCBNJGIGHLHNDMAPKHBFPLCPHNB.LNLIFGMBILHMPHLBOMBMALHHOEBGFHPDAGCP, JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM
    {
        /// <summary>
        /// Substituted into the inner format string of the upgrade and renew URLs.
        /// </summary>
        private string productId;

        /// <summary>
        /// When true, the status check asks the presenter to start a trial if the user is still
        /// pre-trial.
        /// </summary>
        private bool autoStartTrial;

        private string baseUrl;

        private DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK presenter;

        /// <summary>
        /// Threshold compared with the remaining count in WarnIfExpiringSoon; with 0, a warning
        /// fires only once the remaining count is negative.
        /// </summary>
        private int expiryWarningDays;

        /// <summary>
        /// Holds the "expiry notice shown" flag and the last warning date; it is loaded once in
        /// Initialize and then mutated in place and saved after each change.
        /// </summary>
        private PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN notificationState;

        private JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP stateStorage;

        /// <summary>
        /// Backing delegate for the URL-opened event; it is only changed through the
        /// compare-and-swap loops below.
        /// </summary>
        private EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> urlOpened;

        /// <summary>
        /// Public entry point: the presenter is a SubscriptionWindowConnector built from this
        /// instance and the owner window handle. Whitespace-only strings are rejected with
        /// ArgumentNullException just like null. expiryWarningDays is not range-checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB(PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN context, string baseUrl, string productId, int expiryWarningDays, nint ownerHandle, JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP stateStorage, bool autoStartTrial) : base(context)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209256));
            }
            if (string.IsNullOrWhiteSpace(productId))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209276));
            }
            if (stateStorage == null)
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209290));
            }
            Initialize(new SubscriptionWindowConnector(this, ownerHandle), baseUrl, productId, expiryWarningDays, stateStorage, autoStartTrial);
        }

        /// <summary>
        /// Accepts a ready-made presenter instead of a window handle, and checks it for null before
        /// the same three checks as the public constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PAFGLBDLOELCDHHDCFMJLNDNHCDECEEALCFB(DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK presenter, PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN context, string baseUrl, string productId, int expiryWarningDays, JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP stateStorage, bool autoStartTrial) : base(context)
        {
            if (presenter == null)
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209352));
            }
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209256));
            }
            if (string.IsNullOrWhiteSpace(productId))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209276));
            }
            if (stateStorage == null)
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209290));
            }
            Initialize(presenter, baseUrl, productId, expiryWarningDays, stateStorage, autoStartTrial);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public virtual bool AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK()
        {
            DBCAABAEKPBAMGEIMAIPJCMDIJDAJFKJNPNH();
            // True only when the user is not pre-trial and the remaining count is above zero. For
            // example, a remaining count of 0 gives false even outside pre-trial.
            return !CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HEPAFPOBEHMGKDIGLEKEIANAOAOKJJMHIOCN() && CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.DBDIONPOCOCKCJPOEPLNPNFHJDLNFFJJBONF() > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public SubscriptionType HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG()
        {
            return CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FANMKBMEGIBBECHGFGOAIAMLAHDGHOCHGNJJ()
        {
            // The outer format combines baseUrl, a product-specific path formatted from productId,
            // and a value from HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO. It differs from the renew URL
            // only in the inner format key.
            string url = string.Format(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209406), baseUrl, string.Format(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209448), productId), HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB());
            OpenUrl(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FIDNEBIMICCLIGBBCELOCIMKCMCJCBACKNKC()
        {
            string url = string.Format(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209406), baseUrl, string.Format(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209524), productId), HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB());
            OpenUrl(url);
        }

        /// <summary>
        /// Explicit interface members map onto public methods. OpenSubscribePage goes through
        /// LPKEKBBALAFEMALDMAOIDJJFFIOBAIOBJHAM, so it opens the same URL as Upgrade.
        /// </summary>
        void Melvemex.Client.SubscriptionSystem.AppsStoreHelper.Trial() => ((NOPELDJEKGCBNJGIGHLHNDMAPKHBFPLCPHNB.LNLIFGMBILHMPHLBOMBMALHHOEBGFHPDAGCP)this).ILCOPMAFDFPOACLEBFGFJJPPJNFMBLPGDKPD();
        void Melvemex.Client.SubscriptionSystem.AppsStoreHelper.Upgrade() => FANMKBMEGIBBECHGFGOAIAMLAHDGHOCHGNJJ();
        void Melvemex.Client.SubscriptionSystem.AppsStoreHelper.RenewLicense() => FIDNEBIMICCLIGBBCELOCIMKCMCJCBACKNKC();
        void Melvemex.Client.SubscriptionSystem.AppsStoreHelper.OpenSubscribePage() => LPKEKBBALAFEMALDMAOIDJJFFIOBAIOBJHAM();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void NOPELDJEKGCBNJGIGHLHNDMAPKHBFPLCPHNB.LNLIFGMBILHMPHLBOMBMALHHOEBGFHPDAGCP.ILCOPMAFDFPOACLEBFGFJJPPJNFMBLPGDKPD()
        {
            // Task.Run starts the remote load on a thread-pool thread and .Result blocks the
            // caller until it finishes; a failure surfaces as an AggregateException here. The
            // result is stored before KLDGCLFPBEOAIEDAHPMLGHGCHPDMFCJGGPFN runs, so that call sees
            // it.
            this.OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB = Task.Run<string>(new Func<Task<string>>(this.LoadRemoteDataAsync)).Result;
            this.KLDGCLFPBEOAIEDAHPMLGHGCHPDMFCJGGPFN();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH()
        {
            // Runs before the pre-trial read, so anything GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK
            // changes is visible to the checks below.
            if (this.DKAFDIJOADFLHFHENIEENHPFGANIFPJEICFM())
            {
                this.GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();
            }
            bool isPreTrial = this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HEPAFPOBEHMGKDIGLEKEIANAOAOKJJMHIOCN();
            // After the presenter is asked to start a trial, isPreTrial is read again. If the
            // trial did not start, the method still throws below.
            if (isPreTrial && this.autoStartTrial)
            {
                this.presenter.IJGJGPCHPDMEKNNFNNPMIANPLMGPIPDOBEMP();
                isPreTrial = this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HEPAFPOBEHMGKDIGLEKEIANAOAOKJJMHIOCN();
            }
            // The list is fetched and scanned three times. An inactive non-trial entry marks an
            // expired subscription, and an inactive trial entry marks an expired trial.
            bool hasExpiredSubscription = this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HALHNGGJDIBJALOIPKJFDMHJOJABGICMONCM().Any(item => !item.IsActive && !item.IsTrial);
            bool hasExpiredTrial = this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HALHNGGJDIBJALOIPKJFDMHJOJABGICMONCM().Any(item => !item.IsActive && item.IsTrial);
            // An active paid entry clears the notice flag, so a later expiry can show its notice
            // again.
            if (this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HALHNGGJDIBJALOIPKJFDMHJOJABGICMONCM().Any(item => item.IsActive && !item.IsTrial))
            {
                this.notificationState.BLKAAOCPBGEOGGMNCGOIKJLLOKMLPHILJBAE(false);
                this.SaveNotificationState(this.notificationState);
            }
            if (hasExpiredSubscription || hasExpiredTrial)
            {
                // An expired subscription takes precedence and is reported as PreTrial; otherwise
                // the type is Trial. With one inactive paid entry and one inactive trial entry,
                // PreTrial is passed.
                SubscriptionType subscriptionType = hasExpiredSubscription ? SubscriptionType.PreTrial : SubscriptionType.Trial;
                // The notice is shown at most once until an active paid entry resets the flag. The
                // flag is saved before any exception below, so it persists.
                if (!this.notificationState.BPAFMPGNNPHIIMADJPNPEHJJCJFNEFKBLIKP())
                {
                    this.presenter.JGMNJGFADHPAICMFKEBHBLHAFPHKPOOCGLOI(subscriptionType);
                    this.notificationState.BLKAAOCPBGEOGGMNCGOIKJLLOKMLPHILJBAE(true);
                    this.SaveNotificationState(this.notificationState);
                }
            }
            // Throw order: pre-trial first, then expired subscription, then expired trial. The
            // expiry warning is reached only when none of these apply.
            if (isPreTrial)
            {
                throw new FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.DIKPPIJIEMFDNKBOALPJCLGNGOAGMFDKHGJB();
            }
            if (hasExpiredSubscription)
            {
                throw new FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.HFAJCDCILPGIKCKBFJOIPFKKABIKCOKNFGMI();
            }
            if (hasExpiredTrial)
            {
                throw new FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK();
            }
            this.WarnIfExpiringSoon();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JFAEPCBPHAIDFLLFKCMFNCKIAIGNJCKBNEPA()
        {
            // Runs GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK unconditionally and then the full status
            // check. If DKAFDIJOADFLHFHENIEENHPFGANIFPJEICFM returns true, that call runs a second
            // time inside the check.
            this.GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();
            this.HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LPKEKBBALAFEMALDMAOIDJJFFIOBAIOBJHAM()
        {
            this.FANMKBMEGIBBECHGFGOAIAMLAHDGHOCHGNJJ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FGLIECMKCJHCCNBHJILKHEOLMEABHFKCNOMJ(string title, string message, int value)
        {
            // Only the title is validated. The message, which may be null, and the value are
            // passed to the presenter unchanged; the two methods below follow the same pattern
            // with different presenter calls.
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67960));
            }
            this.presenter.AHIFGFEEHGFNHHOGDLCNNHONOGOGLFFBDHIH(title, message, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NJHFLDFLCABIEAOFDOANCCENLHFJGDNNHHOC(string title, string message, int value)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209610));
            }
            this.presenter.DIPIMIMGDMDCMKCCOJDENPDBDKOBPPOABBBA(title, message, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CCBOOMMKCHFLHJAGLOODLPMBFLAHJCGKOHDL(string title, string message, int value)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(209682));
            }
            this.presenter.FBHEKHIEMMMNFMOLBLCFHOIGBLJCMMDKCDHJ(title, message, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void BDNJONFPKPLEGJJGJBHINJPIAGCOMPJDIGJK(EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler)
        {
            // Lock-free add: if another thread replaced urlOpened between the read and
            // CompareExchange, the loop retries with the newer delegate, so no concurrent
            // subscription is lost.
            EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> current = this.urlOpened;
            EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> previous;
            do
            {
                previous = current;
                EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> value = (EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange<EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI>>(ref this.urlOpened, value, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void AOJIEKAHJEHFIAOPCFJPABEEKDOLMKGNENOH(EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler)
        {
            // Same retry loop as the add. Removing a handler that is not subscribed leaves the
            // delegate unchanged, and removing the last one sets the field to null.
            EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> current = this.urlOpened;
            EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> previous;
            do
            {
                previous = current;
                EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> value = (EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange<EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI>>(ref this.urlOpened, value, previous);
            }
            while (current != previous);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN LoadNotificationState()
        {
            string text = this.stateStorage.FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN();
            // The default state has the flag cleared and the date set to yesterday, so the
            // once-per-day warning check passes on first use.
            PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN state = new PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN();
            state.BLKAAOCPBGEOGGMNCGOIKJLLOKMLPHILJBAE(false);
            state.JPIBGMKAJPKNGGKPCCIMHGFLFHPDIJDFJGEF(DateTime.Today.AddDays(-1.0));
            PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN defaultState = state;
            PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN result;
            try
            {
                // Blank stored text, or any exception thrown while deserializing, falls back to
                // the default state.
                result = string.IsNullOrWhiteSpace(text) ? defaultState : JsonConvert.DeserializeObject<PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN>(text);
            }
            catch
            {
                result = defaultState;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize(DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK presenter, string baseUrl, string productId, int expiryWarningDays, JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP stateStorage, bool autoStartTrial)
        {
            // The fields are assigned before LoadNotificationState because it reads stateStorage
            // from the field, not from the parameter.
            this.baseUrl = baseUrl;
            this.productId = productId;
            this.autoStartTrial = autoStartTrial;
            this.expiryWarningDays = expiryWarningDays;
            this.presenter = presenter;
            this.stateStorage = stateStorage;
            this.notificationState = this.LoadNotificationState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUrlOpened(BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI args)
        {
            // Copying to a local keeps a concurrent unsubscribe after the null check from turning
            // the invocation into a null call.
            EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler = this.urlOpened;
            if (handler == null)
            {
                return;
            }
            handler(this, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenUrl(string url)
        {
            // This runs before the scheme check, so it happens even for a rejected URL.
            this.KKOHACHLAMEBHEFHMECKGMKJLBHCFLOBAAND();
            // An ordinal prefix check on "http" also accepts "https". Other or blank URLs are
            // ignored silently, and no event is raised for them.
            if (!string.IsNullOrWhiteSpace(url) && (url.StartsWith(Uri.UriSchemeHttp, StringComparison.Ordinal) || url.StartsWith(Uri.UriSchemeHttps, StringComparison.Ordinal)))
            {
                Process.Start(url);
                // The event is raised only after Process.Start returns without throwing.
                this.OnUrlOpened(new BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI(url));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveNotificationState(PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN state)
        {
            // The whole state object is serialized each time, replacing the stored text.
            string text = JsonConvert.SerializeObject(state);
            this.stateStorage.KOHFGHKBJEBFGIKMAODCAGKGJDAPILGCHDOL(text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WarnIfExpiringSoon()
        {
            // Warns at most once per day. With expiryWarningDays 7, a remaining count of 5 and a
            // last-warned date of yesterday, it warns and records today, and a second call the
            // same day is skipped. A remaining count of 7 is not below 7, so no warning is shown.
            if (this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF != null && this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.DBDIONPOCOCKCJPOEPLNPNFHJDLNFFJJBONF() < this.expiryWarningDays && this.notificationState.MJPDLOHCECDHNMNPILEJFKBIIDMPCBOKGACJ() != DateTime.Today)
            {
                this.presenter.NCAANMCAPPBMGAFNLGLPGGJCJLBCHKMBHLHJ(this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.DBDIONPOCOCKCJPOEPLNPNFHJDLNFFJJBONF(), this.CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG());
                this.notificationState.JPIBGMKAJPKNGGKPCCIMHGFLFHPDIJDFJGEF(DateTime.Today);
                this.SaveNotificationState(this.notificationState);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<string> LoadRemoteDataAsync()
        {
            // Returns the task without awaiting it; the caller at
            // ILCOPMAFDFPOACLEBFGFJJPPJNFMBLPGDKPD blocks on its result.
            return OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO.LFLNDPBEGKCNGFMNAAJOPFPDIICBAACEEMFH();
        }
    }
}
