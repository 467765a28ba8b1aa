using System;
using System.Net.Http;
using System.Windows.Forms;
using GGDFBNJEHCIBIKPDBNHIDJCINNFBBJBJIBNO;
using IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using Melvemex.Platform.Container;
using OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The gate every placer and node-solver command passes: sign-in first, then the licence check, then the command's own steps.</summary>
    public class CommandGateTests
    {
        private class Session : OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH
        {
            public bool SignedIn;
            public string ANBPPENJLDNIBECCGKLICIGLHCEPEODDDAMH() => null;
            public bool DNBNACNGKGKCHGCHBPDDJFGGFADPOLENPODF() => SignedIn;
            public DelegatingHandler ECBLJMKAIDBGHKDFMFNPHEPLPLAIFPCEABKH(HttpMessageHandler innerHandler) => null;
            public void EJOOJGIJHJCIGPEBGCBMNPLOJGJNHKIDHGAL(WebBrowser browser) { }
            public void IMENMNPECEEOOIBHLFPHJCNCGKCJMAGGLONI(WebBrowser browser) { }
        }

        private class Command : PLBMCBPILNEKOJNEAHNMOJPMIKMMHKDOLBOE
        {
            public bool Ran;
            protected override void JEEDLHKIDFKNBGDFCPODFPCBKFACCHHBDPGI() { Ran = true; }
            protected override void AFEEHHFMKINLPKGIKCAFNIOCBODDCOINEIKF() { Ran = true; }
        }

        private static void Register(bool signedIn, JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM licence)
        {
            var registry = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD();
            registry.Register(ContainerKeys.Default, typeof(OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH), new Session { SignedIn = signedIn });
            registry.Register(ContainerKeys.Default, typeof(JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), licence);
        }

        /// <summary>The free-tier licence over the subscription server's stand-in, which refuses every call.</summary>
        private static JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM RefusingServerLicence() =>
            new DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(new PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO("http://localhost/", null));

        [Fact]
        public void WithoutSignInNeitherTheLicenceCheckNorTheCommandRuns()
        {
            // The licence would throw the server's refusal if it were asked.
            Register(false, RefusingServerLicence());
            var command = new Command();

            Assert.False(command.EALKKEBDBMLNCEEKMOGGKOMAEBKFLBONGFCN());
            Assert.False(command.Ran);
        }

        [Fact]
        public void TheServersRefusalOfTheTokenStopsTheCommand()
        {
            Register(true, RefusingServerLicence());
            var command = new Command();

            var refusal = Assert.Throws<AggregateException>(() => command.EALKKEBDBMLNCEEKMOGGKOMAEBKFLBONGFCN());
            Assert.IsType<ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI.CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC>(refusal.InnerException);
            Assert.False(command.Ran);
        }
    }
}
