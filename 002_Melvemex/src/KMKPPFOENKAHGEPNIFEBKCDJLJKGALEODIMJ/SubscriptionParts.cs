using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Melvemex.SubscriptionSystem.Enums;
using Melvemex.SubscriptionSystem.Models;
using Newtonsoft.Json;

// The subscription layer's missing pieces, written from their callers in KMKPPFOE….cs,
// PAFGLBDL….cs, SubscriptionWindowConnector.cs and the loader.

namespace PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD
{
    /// <summary>
    /// The subscription/licence API client as the subscription services (LANEKANI…) call it.
    /// </summary>
    public interface ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN
    {
        /// <summary>Requests the subscription token.</summary>
        Task<string> JAEJMEPDFEIECHHLPLFLLECCPIJAKAPCADNA();

        /// <summary>Starts the trial; answers the subscription token.</summary>
        Task<string> LFLNDPBEGKCNGFMNAAJOPFPDIICBAACEEMFH();

        /// <summary>Takes the per-machine licence lock for the token.</summary>
        Task<BFKHGDAKCMOBGHIOFDMJFFFAGMJAAJGFJEHH.NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB> NFKGGEOPFJFCPMEPEFDDNGNDANFIOBENIGCB(string token);

        /// <summary>Releases the licence lock.</summary>
        Task<UnlockResult> DCFNBMBNHEOHKFKFLIHPKKKKOFODBIAOBICH();
    }
}

namespace ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI
{
    /// <summary>The subscription service could not be reached (the base service turns it into its connection-failure licence exception).</summary>
    public class CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC : Exception
    {
        public CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC(string message) : base(message) { }
    }
}

namespace BFKHGDAKCMOBGHIOFDMJFFFAGMJAAJGFJEHH
{
    /// <summary>
    /// The licence lock the API client answers: the subscription state (SubscriptionInfo) read
    /// through the members the subscription services call.
    /// </summary>
    public class NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB : BrarivoPlPlacer.Subscriptions.SubscriptionInfo
    {
        /// <summary>When the lock (and token) expire.</summary>
        public DateTime NFLBBCPDCELHILCHJKJAPPECOGDDIDONPPKO() => ExpirationDate;

        /// <summary>True while the user has not started a trial yet.</summary>
        public bool HEPAFPOBEHMGKDIGLEKEIANAOAOKJJMHIOCN() => SubscriptionType == Melvemex.SubscriptionSystem.Enums.SubscriptionType.PreTrial;

        public int DBDIONPOCOCKCJPOEPLNPNFHJDLNFFJJBONF() => DaysRemaining;

        public Melvemex.SubscriptionSystem.Enums.SubscriptionType HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG() => SubscriptionType;

        public IEnumerable<Subscription> HALHNGGJDIBJALOIPKJFDMHJOJABGICMONCM() => Subscriptions ?? new Subscription[0];
    }
}

namespace JDEFMFGNJGOPMIIFBINPALFEHAPPAEOIMOEF
{
    /// <summary>
    /// The handler the subscription service puts in front of the web client: every request first
    /// makes sure a subscription token is held (fetching it and the licence lock when due); with
    /// no token the request is refused. The header the token travels in is not in the tree, so
    /// the token itself is not added to the request.
    /// </summary>
    public class KFHKHKIBMGLHNBNGNGDODDKOGPEJBPHMOBAI : DelegatingHandler
    {
        private readonly KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM subscription;

        public KFHKHKIBMGLHNBNGNGDODDKOGPEJBPHMOBAI(KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM subscription, HttpMessageHandler innerHandler) : base(innerHandler)
        {
            this.subscription = subscription ?? throw new ArgumentNullException(nameof(subscription));
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(subscription.AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF()))
            {
                throw new FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN();
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}

namespace FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH
{
    /// <summary>The licence is locked by another machine.</summary>
    public class FDGOLPNEGKFCJAGCLGOHIJFPLIBGODLACMJK : Exception
    {
        public FDGOLPNEGKFCJAGCLGOHIJFPLIBGODLACMJK() { }
    }

    /// <summary>The subscription service could not be reached (message, cause).</summary>
    public class JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG : Exception
    {
        public JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Refused: no trial started yet.</summary>
    public class DIKPPIJIEMFDNKBOALPJCLGNGOAGMFDKHGJB : FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN
    {
    }

    /// <summary>Refused: the paid subscription has expired.</summary>
    public class HFAJCDCILPGIKCKBFJOIPFKKABIKCOKNFGMI : FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN
    {
    }

    /// <summary>Refused: the trial has expired.</summary>
    public class EOHJAIEHEFMMLIHLIINEMNIHOFAKEGIFNCEK : FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN
    {
    }
}

namespace NOPELDJEKGCBNJGIGHLHNDMAPKHBFPLCPHNB
{
    /// <summary>
    /// The subscription service as the subscription dialogs see it: their store actions
    /// (AppsStoreHelper) and starting the trial.
    /// </summary>
    public interface LNLIFGMBILHMPHLBOMBMALHHOEBGFHPDAGCP : Melvemex.Client.SubscriptionSystem.AppsStoreHelper
    {
        /// <summary>Starts the trial: fetches the trial token and takes the licence lock.</summary>
        void ILCOPMAFDFPOACLEBFGFJJPPJNFMBLPGDKPD();
    }
}

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    /// <summary>Raised when the subscription service opened a store page: the address.</summary>
    public class BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI : EventArgs
    {
        public BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    /// <summary>
    /// The subscription notices' saved state (a TimestampedFlag: expired notice shown, day of the
    /// last expiry warning), kept as JSON by the subscription service.
    /// </summary>
    internal class PJJEFHEBIIJACCMDCOFHDCDPDJKHDCFAGKEN : TimestampedFlag
    {
        [JsonProperty]
        private bool ExpiredNoticeShown { get => GetFlag(); set => SetFlag(value); }

        [JsonProperty]
        private DateTime LastExpiryWarning { get => GetTimestamp(); set => SetTimestamp(value); }

        public bool BPAFMPGNNPHIIMADJPNPEHJJCJFNEFKBLIKP() => GetFlag();

        public void BLKAAOCPBGEOGGMNCGOIKJLLOKMLPHILJBAE(bool value) => SetFlag(value);

        public DateTime MJPDLOHCECDHNMNPILEJFKBIIDMPCBOKGACJ() => GetTimestamp();

        public void JPIBGMKAJPKNGGKPCCIMHGFLFHPDIJDFJGEF(DateTime value) => SetTimestamp(value);
    }

    /// <summary>
    /// The subscription dialogs as the subscription service calls them (implemented by
    /// SubscriptionWindowConnector).
    /// </summary>
    public interface DOADJBENCKAIKHIPBAMDHBICLBPPJPNNIHLK
    {
        /// <summary>ShowStartTrial.</summary>
        void IJGJGPCHPDMEKNNFNNPMIANPLMGPIPDOBEMP();

        /// <summary>ShowExpiredPopUp(type).</summary>
        void JGMNJGFADHPAICMFKEBHBLHAFPHKPOOCGLOI(SubscriptionType subscriptionType);

        /// <summary>ShowExpiredPopUp(daysLeft, type).</summary>
        void NCAANMCAPPBMGAFNLGLPGGJCJLBCHKMBHLHJ(int daysLeft, SubscriptionType subscriptionType);

        /// <summary>ShowSubscribeNowForApplication.</summary>
        void AHIFGFEEHGFNHHOGDLCNNHONOGOGLFFBDHIH(string name, string url, int height);

        /// <summary>ShowSubscribeNowForFunctionality.</summary>
        void DIPIMIMGDMDCMKCCOJDENPDBDKOBPPOABBBA(string name, string url, int height);

        /// <summary>ShowSubscribeNowForManufacturer.</summary>
        void FBHEKHIEMMMNFMOLBLCFHOIGBLJCMMDKCDHJ(string name, string url, int height);
    }
}
