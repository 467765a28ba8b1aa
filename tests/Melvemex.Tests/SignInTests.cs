using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;
using Melvemex.UIPlPlacer.Client.BL.Authentication;
using SignIn;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>
    /// Sign-in and sign-out through the session the loader builds, its OpenID Connect authenticator and the
    /// refresh-token file, with the identity provider's endpoints answered by a local handler.
    /// </summary>
    [Collection("ServiceRegistry")]
    public class SignInTests
    {
        /// <summary>The identity provider: discovery, key set, token, user-info and revocation endpoints.</summary>
        private sealed class IdentityProvider : HttpMessageHandler
        {
            public const string Authority = "https://identity.test";
            public readonly List<string> Requests = new List<string>();
            public bool RefuseRefresh;
            public bool Down;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                string body = request.Content == null ? string.Empty : await request.Content.ReadAsStringAsync();
                Requests.Add(request.RequestUri.AbsolutePath + " " + Uri.UnescapeDataString(body));
                if (Down)
                {
                    return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
                }

                switch (request.RequestUri.AbsolutePath)
                {
                    case "/.well-known/openid-configuration":
                        return Json(HttpStatusCode.OK, "{\"issuer\":\"" + Authority + "\",\"authorization_endpoint\":\"" + Authority + "/authorize\",\"token_endpoint\":\"" + Authority + "/token\",\"userinfo_endpoint\":\"" + Authority + "/userinfo\",\"revocation_endpoint\":\"" + Authority + "/revoke\",\"jwks_uri\":\"" + Authority + "/jwks\"}");
                    case "/jwks":
                        return Json(HttpStatusCode.OK, "{\"keys\":[]}");
                    case "/token":
                        return RefuseRefresh
                            ? Json(HttpStatusCode.BadRequest, "{\"error\":\"invalid_grant\"}")
                            : Json(HttpStatusCode.OK, "{\"access_token\":\"access-1\",\"refresh_token\":\"refresh-2\",\"expires_in\":3600,\"token_type\":\"Bearer\"}");
                    case "/userinfo":
                        return Json(HttpStatusCode.OK, "{\"sub\":\"7\",\"Email\":\"user@example.test\",\"ResellerOrPartner\":\"Yes\"}");
                    case "/revoke":
                        return new HttpResponseMessage(HttpStatusCode.OK);
                    default:
                        return new HttpResponseMessage(HttpStatusCode.NotFound);
                }
            }

            private static HttpResponseMessage Json(HttpStatusCode status, string json)
            {
                return new HttpResponseMessage(status) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            }
        }

        /// <summary>The result of an interactive login, which needs the WPF login window and is answered here instead.</summary>
        private sealed class BrowserLoginResult : LoginResult
        {
            public override string AccessToken => "browser-access";
            public override string RefreshToken => "browser-refresh";
            public override DateTime AccessTokenExpiration => DateTime.Now.AddHours(1);
            public override ClaimsPrincipal User => new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("Email", "browser@example.test"), new Claim("ResellerOrPartner", "No") }));
        }

        /// <summary>The loader's authenticator for everything but the login window, whose logins it counts.</summary>
        private sealed class WindowlessAuthenticator : BRARENO.IOidcAuthenticator
        {
            private readonly BRARENO.IOidcAuthenticator authenticator;
            public int Logins;
            public WindowlessAuthenticator(BRARENO.IOidcAuthenticator authenticator) { this.authenticator = authenticator; }

            public LoginResult Login() { Logins++; return new BrowserLoginResult(); }
            public Task<LoginResult> LoginAsync() => Task.FromResult(Login());
            public void Logout(string refreshToken) => authenticator.Logout(refreshToken);
            public Task LogoutAsync(string refreshToken) => authenticator.LogoutAsync(refreshToken);
            public RefreshTokenResult RefreshToken(string refreshToken) => authenticator.RefreshToken(refreshToken);
            public Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken) => authenticator.RefreshTokenAsync(refreshToken);
            public IList<Claim> GetClaims(string accessToken) => authenticator.GetClaims(accessToken);
            public Task<IList<Claim>> GetClaimsAsync(string accessToken) => authenticator.GetClaimsAsync(accessToken);
        }

        /// <summary>A handler chain that ends at the provider.</summary>
        private sealed class Chain : DelegatingHandler
        {
            public Chain(HttpMessageHandler provider) : base(provider) { }
        }

        /// <summary>The session as Loader.Initialize builds it, over the provider and a non-zero window handle.</summary>
        private static SignInSession LoaderSession(IdentityProvider provider)
        {
            return new SignInSession(Settings(), provider, new IntPtr(1));
        }

        private static SignInSettings Settings()
        {
            return new SignInSettings { ClientId = "addin", Scope = "openid profile offline_access", ClientSecret = "secret", ServiceUrl = IdentityProvider.Authority };
        }

        private static object Field(SignInSession session, string name)
        {
            return typeof(SignInSession).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(session);
        }

        /// <summary>The session's refresh-token file.</summary>
        private static TokenStorage.IRefreshTokenStorage Store(SignInSession session)
        {
            return (TokenStorage.IRefreshTokenStorage)Field(session, "tokenStorage");
        }

        [Fact]
        public void LoaderSession_SignsInWithTheStoredRefreshToken_WithoutABrowser_AndTheUserInfoClaimsReachTheMenu()
        {
            var provider = new IdentityProvider();
            var session = LoaderSession(provider);
            Store(session).RefreshToken = "stored-refresh";

            // An interactive login would need the WPF login window, which cannot be shown here.
            Assert.True(session.Login());
            Assert.Equal("access-1", session.GetAccessToken());
            Assert.Contains(provider.Requests, r => r.StartsWith("/token ") && r.Contains("grant_type=refresh_token") && r.Contains("refresh_token=stored-refresh"));
            Assert.Equal("refresh-2", Store(LoaderSession(provider)).RefreshToken);

            var user = (IAuthenticationManager)session;
            Assert.Equal("user@example.test", user.GetClaims("Email")[0].Value);
            Assert.Equal("Yes", user.GetClaims("ResellerOrPartner")[0].Value);
        }

        [Fact]
        public void SignOut_RevokesTheRefreshTokenAtTheProvider_AndClearsTheStore_EvenWhenTheProviderIsDown()
        {
            var provider = new IdentityProvider();
            var session = LoaderSession(provider);
            Store(session).RefreshToken = "stored-refresh";
            Assert.True(session.Login());

            ((IAuthenticationManager)session).SignOut();

            Assert.Contains(provider.Requests, r => r.StartsWith("/revoke ") && r.Contains("token=refresh-2") && r.Contains("token_type_hint=refresh_token"));
            Assert.Equal(string.Empty, Store(LoaderSession(provider)).RefreshToken);
            Assert.Empty(((IAuthenticationManager)session).GetClaims("Email"));

            // A failed discovery sends no revocation, but the local session is dropped all the same.
            var down = new IdentityProvider();
            var offline = LoaderSession(down);
            Store(offline).RefreshToken = "stored-refresh";
            down.Down = true;
            Assert.Throws<global::PlPlacer.Exceptions.ServiceException>(() => ((IAuthenticationManager)offline).SignOut());
            Assert.DoesNotContain(down.Requests, r => r.StartsWith("/revoke"));
            Assert.Equal(string.Empty, Store(LoaderSession(down)).RefreshToken);
        }

        [Fact]
        public void SignOutFromTheMenu_WithTheLicenceUnlockRefused_StillRevokesAndClearsTheStoredToken()
        {
            const string menuKey = "638B5076-3A04-4A05-B85E-81433DCE7CEB";
            var provider = new IdentityProvider();
            var session = LoaderSession(provider);
            Store(session).RefreshToken = "stored-refresh";
            var monitor = new NotificationMonitoring.NotificationMonitor(IdentityProvider.Authority, DateTime.Now, null, new Chain(new IdentityProvider()), "DE", "de", 0, 30, 20);
            var registry = GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.ServiceRegistry.Instance();
            registry.Register(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Managers.IAnalyticsManager), new Odyssey.Service.AnalyticsService(
                (ServiceContracts.IAuthenticationInfo)global::PlPlacer.Model.AnalyticsAccount.GetDefault(), new AnalyticsModels.AnalyticsModel(), new Chain(provider)));
            registry.Register(menuKey, typeof(IAuthenticationManager), session);
            registry.Register(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.CommunicationChannel.ICommunicationChannelManager), monitor);
            registry.Register(menuKey, typeof(global::PlPlacer.Settings.ISettingsManager), new Melvemex.PlPlacer.Implementation.MyResources("SignInTests.SignOut", false));
            // the licence object over the subscription server's stand-in, which refuses every call
            registry.Register(menuKey, typeof(Melvemex.UIPlPlacer.Client.BL.Session.ISessionManager), new KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(
                new PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO("https://plugin.test", provider)));

            Localization.LanguageManager.LanguageCode = "DE_DE";
            new Melvemex.UIPlPlacer.Client.UL.ViewModels.HamburgerViewModel().SignOutCommand.Execute(null);
            monitor.Stop();

            Assert.Contains(provider.Requests, r => r.StartsWith("/revoke ") && r.Contains("token=stored-refresh"));
            Assert.Equal(string.Empty, Store(LoaderSession(provider)).RefreshToken);
        }

        [Fact]
        public void RefreshRefusedByTheProvider_FallsBackToTheInteractiveLogin_WhoseClaimsReachTheSession()
        {
            var provider = new IdentityProvider { RefuseRefresh = true };
            var loaderSession = LoaderSession(provider);
            var store = Store(loaderSession);
            store.RefreshToken = "revoked-refresh";
            var authenticator = new WindowlessAuthenticator((BRARENO.IOidcAuthenticator)Field(loaderSession, "oidcClient"));
            var session = (SignInSession)typeof(SignInSession)
                .GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single()
                .Invoke(new object[] { Settings(), authenticator, store, null });

            Assert.True(session.Login());

            Assert.Contains(provider.Requests, r => r.StartsWith("/token ") && r.Contains("refresh_token=revoked-refresh"));
            Assert.Equal(1, authenticator.Logins);
            Assert.Equal("browser-access", session.GetAccessToken());
            Assert.Equal("browser-refresh", Store(LoaderSession(provider)).RefreshToken);
            var user = (IAuthenticationManager)session;
            Assert.Equal("browser@example.test", user.GetClaims("Email")[0].Value);
            Assert.Equal("No", user.GetClaims("ResellerOrPartner")[0].Value);
        }
    }
}
