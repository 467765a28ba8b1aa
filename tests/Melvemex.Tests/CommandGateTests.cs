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

        private class Licence : JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM
        {
            public int Checks;
            public void GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK() { Checks++; }
            public void HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH() { Checks++; }
            public string AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF() => null;
            public DelegatingHandler NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH(HttpMessageHandler innerHandler) => null;
            public bool AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK() => false;
            public void FGLIECMKCJHCCNBHJILKHEOLMEABHFKCNOMJ(string title, string message, int value) { }
            public void NJHFLDFLCABIEAOFDOANCCENLHFJGDNNHHOC(string title, string message, int value) { }
        }

        private class Command : PLBMCBPILNEKOJNEAHNMOJPMIKMMHKDOLBOE
        {
            public bool Ran;
            protected override void JEEDLHKIDFKNBGDFCPODFPCBKFACCHHBDPGI() { Ran = true; }
            protected override void AFEEHHFMKINLPKGIKCAFNIOCBODDCOINEIKF() { Ran = true; }
        }

        [Fact]
        public void WithoutSignInNeitherTheLicenceCheckNorTheCommandRuns()
        {
            var licence = new Licence();
            var registry = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD();
            registry.Register(ContainerKeys.Default, typeof(OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH), new Session { SignedIn = false });
            registry.Register(ContainerKeys.Default, typeof(JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), licence);
            var command = new Command();

            Assert.False(command.EALKKEBDBMLNCEEKMOGGKOMAEBKFLBONGFCN());
            Assert.Equal(0, licence.Checks);
            Assert.False(command.Ran);
        }

        [Fact]
        public void TheSubscriptionLayerRefusesWhenItsServerCannotBeReached()
        {
            var registry = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD();
            registry.Register(ContainerKeys.Default, typeof(OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH), new Session { SignedIn = true });
            registry.Register(ContainerKeys.Default, typeof(JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM), new DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(new PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO("http://localhost/", null)));
            var command = new Command();

            Assert.ThrowsAny<System.Exception>(() => command.EALKKEBDBMLNCEEKMOGGKOMAEBKFLBONGFCN());
            Assert.False(command.Ran);
        }
    }
}
