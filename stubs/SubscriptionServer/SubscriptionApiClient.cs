// Stand-in for the subscription/licence server's API client (the server can't be had here): the loader builds it
// from the plugin address and the signed-in handler chain. It always refuses: every call fails as a connection
// failure, so no token, trial or machine lock is ever granted.
using System.Net.Http;
using System.Threading.Tasks;
using Melvemex.SubscriptionSystem.Models;

namespace PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD
{
    /// <summary>
    /// Stand-in for the subscription/licence API client (built by the loader from the plugin
    /// address and the signed-in handler chain). The service's protocol is not in the tree: every
    /// call is refused as a connection failure, so no token, trial or lock is ever granted.
    /// </summary>
    public class OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO : ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN
    {
        private readonly string pluginUrl;

        private readonly HttpMessageHandler handler;

        public OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO(string pluginUrl, HttpMessageHandler handler)
        {
            this.pluginUrl = pluginUrl;
            this.handler = handler;
        }

        public Task<string> JAEJMEPDFEIECHHLPLFLLECCPIJAKAPCADNA() => Refuse<string>();

        public Task<string> LFLNDPBEGKCNGFMNAAJOPFPDIICBAACEEMFH() => Refuse<string>();

        public Task<BFKHGDAKCMOBGHIOFDMJFFFAGMJAAJGFJEHH.NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB> NFKGGEOPFJFCPMEPEFDDNGNDANFIOBENIGCB(string token) => Refuse<BFKHGDAKCMOBGHIOFDMJFFFAGMJAAJGFJEHH.NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB>();

        public Task<UnlockResult> DCFNBMBNHEOHKFKFLIHPKKKKOFODBIAOBICH() => Refuse<UnlockResult>();

        private Task<T> Refuse<T>()
        {
            var source = new TaskCompletionSource<T>();
            source.SetException(new ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI.CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC(pluginUrl));
            return source.Task;
        }
    }
}
