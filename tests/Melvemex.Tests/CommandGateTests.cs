using System;
using System.Net.Http;
using System.Windows.Forms;
using CommandServices;
using ServiceLocation;
using KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ;
using Melvemex.Platform.Container;
using SignIn;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The gate every placer and node-solver command passes: sign-in first, then the licence check, then the command's own steps.</summary>
    public class CommandGateTests
    {
        private class Session : ISignInSession
        {
            public bool SignedIn;
            public string GetAccessToken() => null;
            public bool Login() => SignedIn;
            public DelegatingHandler CreateAuthorizationHandler(HttpMessageHandler innerHandler) => null;
            public void AttachBrowser(WebBrowser browser) { }
            public void DetachBrowser(WebBrowser browser) { }
        }

        private class Command : GatedCommandBase
        {
            public bool Ran;
            protected override void EndUsageTracking() { Ran = true; }
            protected override void BeginUsageTracking() { Ran = true; }
        }

        private static void Register(bool signedIn, JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM licence)
        {
            var registry = ServiceRegistryProvider.GetInstance();
            registry.Register(ContainerKeys.Default, typeof(ISignInSession), new Session { SignedIn = signedIn });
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

            Assert.False(command.TryRunCommand());
            Assert.False(command.Ran);
        }

        [Fact]
        public void TheServersRefusalOfTheTokenStopsTheCommand()
        {
            Register(true, RefusingServerLicence());
            var command = new Command();

            var refusal = Assert.Throws<AggregateException>(() => command.TryRunCommand());
            Assert.IsType<ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI.CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC>(refusal.InnerException);
            Assert.False(command.Ran);
        }
    }
}
