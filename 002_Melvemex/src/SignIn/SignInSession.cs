using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SignIn
{
    public class SignInSession : ISignInSession , ISessionTokenSource, Melvemex.UIPlPlacer.Client.BL.Authentication.IAuthenticationManager
    {
        /// <summary>
        /// Every public entry point waits at most two seconds for the semaphore. On timeout the
        /// getters return an empty string, sign-in returns false, and sign-out and session clearing
        /// do nothing.
        /// </summary>
        private static readonly TimeSpan LockTimeout = TimeSpan.FromSeconds(2);
        private readonly BRARENO.IOidcAuthenticator oidcClient;
        private readonly TokenStorage.IRefreshTokenStorage tokenStorage;
        private readonly BrowserNavigation.IBrowserSession browserSession;
        private IList<Claim> claims;
        private string accessToken;
        private DateTime accessTokenExpiration;
        /// <summary>
        /// A one-slot semaphore guards accessToken, accessTokenExpiration, claims and the stored
        /// refresh token. Private helpers assume the caller already holds it. SemaphoreSlim is not
        /// reentrant, so a helper that waited on it again would block until the timeout.
        /// </summary>
        private readonly SemaphoreSlim semaphore;

        /// <summary>
        /// The session the loader registers: it signs in through the OpenID Connect authenticator
        /// over the given handler chain (its login window owned by the given window) and keeps the
        /// refresh token in the refresh-token file.
        /// </summary>
        public SignInSession(SignInSettings settings, HttpMessageHandler handler, IntPtr windowHandle)
            : this(settings, new BRARENO.OidcAuthenticator(settings, handler, windowHandle), new PlPlacer.Authentication.RefreshTokenStore(RefreshTokenFileName))
        {
        }

        private const string RefreshTokenFileName = "refresh_token";

        internal SignInSession(SignInSettings settings,BRARENO.IOidcAuthenticator client, TokenStorage.IRefreshTokenStorage storage, BrowserNavigation.IBrowserSession session = null)
        {
            accessTokenExpiration = DateTime.MinValue;
            semaphore = new SemaphoreSlim(1,1);

            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            if (storage == null)
            {
                throw new ArgumentNullException(nameof(storage));
            }

            oidcClient = client;
            tokenStorage = storage;
            // When no browser session is supplied, a default one is built around this instance,
            // which lets it reach the explicit interface members below.
            browserSession = session ?? new BrowserNavigation.DefaultBrowserSession(this);
            claims = new List<Claim>();
        }

        public string GetAccessToken()
        {
            if (semaphore.Wait(LockTimeout))
            {
                try
                {
                    return GetAccessTokenInternal();
                }
                finally
                {
                    semaphore.Release();
                }
            }
            else
            {
                return string.Empty;
            }
        }

        public IReadOnlyList<Claim> GetClaims()
        {
            // Returns a snapshot copy, so later sign-in or sign-out calls do not change a list the
            // caller already holds.
            return new List<Claim>(claims).AsReadOnly();
        }

        public IReadOnlyList<Claim> GetClaimsOfType(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Claim types are matched ordinal and case-insensitive. A null, empty or whitespace
            // name throws ArgumentNullException.
            return new List<Claim>(claims.Where(claim => claim.Type.Equals(name,StringComparison.OrdinalIgnoreCase))).AsReadOnly();
        }

        public DelegatingHandler CreateAuthorizationHandler(HttpMessageHandler innerHandler)
        {
            if (innerHandler == null)
            {
                throw new ArgumentNullException(nameof(innerHandler));
            }

            // The returned handler is given this instance, presumably so it can fetch the current
            // access token for each request.
            return new HttpAuthorization.SessionAuthorizationHandler(this, innerHandler);
        }

        /// <summary>
        /// Returns true when a valid token is cached, when a refresh succeeds, or when interactive
        /// login succeeds. Returns false on lock timeout or a logged login failure. The two
        /// exception types caught here propagate instead of returning false.
        /// </summary>
        public bool Login()
        {
            if (semaphore.Wait(LockTimeout))
            {
                try
                {
                    if (!IsAccessTokenExpired())
                    {
                        return true;
                    }

                    // Clears the stale token before refreshing, so a refresh or login that fails
                    // partway leaves no expired token behind as valid.
                    ClearAccessToken();

                    if (!string.IsNullOrWhiteSpace(tokenStorage.RefreshToken))
                    {
                        try
                        {
                            RefreshTokens();
                            return true;
                        }
                        catch (SignInExceptions.TokenTimeInvalidException)
                        {
                            throw;
                        }
                        catch (SignInExceptions.WrappedSignInException exception)
                        {
                            // Rethrows the wrapped inner exception with its original stack trace.
                            // The following throw is never reached and only satisfies the
                            // compiler's flow analysis.
                            ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                            throw;
                        }
                        catch (Exception exception)
                        {
                            // A failed refresh is logged and swallowed, so control falls through
                            // to a full interactive login instead of failing the call.
                            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED("OIDC" , Melvemex.Logger.LogMessages.ERROR_FOUND , $"{exception.GetType().Name} {exception.Message}{Environment.NewLine}{exception.StackTrace}");
                        }
                    }

                    try
                    {
                        LoginResult loginResult = oidcClient.Login();
                        StoreTokens(loginResult.AccessToken , loginResult.RefreshToken , loginResult.AccessTokenExpiration , loginResult.User.Claims.ToList());
                        return true;
                    }
                    catch (SignInExceptions.WrappedSignInException exception)
                    {
                        ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                        throw;
                    }
                    catch (SignInExceptions.TokenTimeInvalidException)
                    {
                        throw;
                    }
                    catch (Exception exception)
                    {
                        CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED("OIDC" , Melvemex.Logger.LogMessages.ERROR_FOUND , $"{exception.GetType().Name} {exception.Message}{Environment.NewLine}{exception.StackTrace}");
                        return false;
                    }
                }
                finally
                {
                    semaphore.Release();
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Async counterpart of the method above, with the same order of steps and the same result
        /// rules.
        /// </summary>
        public async Task<bool> LoginAsync()
        {
            // ConfigureAwait(false) applies only to the lock wait. The awaits after it resume on
            // the captured context.
            if (await semaphore.WaitAsync(LockTimeout).ConfigureAwait(false))
            {
                try
                {
                    if (!IsAccessTokenExpired())
                    {
                        return true;
                    }

                    ClearAccessToken();

                    if (!string.IsNullOrWhiteSpace(tokenStorage.RefreshToken))
                    {
                        try
                        {
                            await RefreshTokensAsync();
                            return true;
                        }
                        catch (SignInExceptions.TokenTimeInvalidException)
                        {
                            throw;
                        }
                        catch (SignInExceptions.WrappedSignInException exception)
                        {
                            ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                            throw;
                        }
                        catch (Exception exception)
                        {
                            CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED("OIDC" , Melvemex.Logger.LogMessages.ERROR_FOUND , $"{exception.GetType().Name} {exception.Message}{Environment.NewLine}{exception.StackTrace}");
                        }
                    }

                    try
                    {
                        var loginResult = await oidcClient.LoginAsync();
                        StoreTokens(loginResult.AccessToken , loginResult.RefreshToken , loginResult.AccessTokenExpiration , loginResult.User.Claims.ToList());
                        return true;
                    }
                    catch (SignInExceptions.WrappedSignInException exception)
                    {
                        ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                        throw;
                    }
                    catch (SignInExceptions.TokenTimeInvalidException)
                    {
                        throw;
                    }
                    catch (Exception exception)
                    {
                        CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED("OIDC" , Melvemex.Logger.LogMessages.ERROR_FOUND , $"{exception.GetType().Name} {exception.Message}{Environment.NewLine}{exception.StackTrace}");
                        return false;
                    }
                }
                finally
                {
                    semaphore.Release();
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Signs out at the provider with the current refresh token, then always clears the local
        /// session. On lock timeout nothing is signed out or cleared.
        /// </summary>
        public void Logout()
        {
            if (semaphore.Wait(LockTimeout))
            {
                try
                {
                    oidcClient.Logout(tokenStorage.RefreshToken);
                    return;
                }
                catch (SignInExceptions.WrappedSignInException exception)
                {
                    ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                    throw;
                }
                finally
                {
                    // ClearSession runs in finally, so local tokens and claims are dropped even
                    // when the provider call throws. The semaphore is released after it, so no
                    // other caller sees a half-cleared session.
                    ClearSession();
                    semaphore.Release();
                }
            }
        }

        public async Task LogoutAsync()
        {
            if (await semaphore.WaitAsync(LockTimeout).ConfigureAwait(false))
            {
                try
                {
                    await oidcClient.LogoutAsync(tokenStorage.RefreshToken);
                    return;
                }
                catch (SignInExceptions.WrappedSignInException exception)
                {
                    ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                    throw;
                }
                finally
                {
                    ClearSession();
                    semaphore.Release();
                }
            }
        }

        public void AttachBrowser(WebBrowser browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException(nameof(browser));
            }

            browserSession.Add(browser);
        }

        public void DetachBrowser(WebBrowser browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException(nameof(browser));
            }

            browserSession.Detach(browser);
        }

        /// <summary>
        /// Explicit interface member that clears local session state without contacting the
        /// provider.
        /// </summary>
        void ISessionTokenSource.ClearTokens()
        {
            if (semaphore.Wait(LockTimeout))
            {
                try
                {
                    ClearSession();
                }
                finally
                {
                    semaphore.Release();
                }
            }
        }

        /// <summary>
        /// Same behaviour as the public access-token getter, exposed through the interface for
        /// callers that hold only the interface type.
        /// </summary>
        string ISessionTokenSource.GetAccessToken()
        {
            if (semaphore.Wait(LockTimeout))
            {
                try
                {
                    return GetAccessTokenInternal();
                }
                finally
                {
                    semaphore.Release();
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>The hamburger menu's view of the session: the user's claims of a type, and sign-out with revocation.</summary>
        IReadOnlyList<Claim> Melvemex.UIPlPlacer.Client.BL.Authentication.IAuthenticationManager.GetClaims(string claimType) => GetClaimsOfType(claimType);

        void Melvemex.UIPlPlacer.Client.BL.Authentication.IAuthenticationManager.SignOut() => Logout();

        private bool IsAccessTokenExpired()
        {
            if (!string.IsNullOrWhiteSpace(accessToken))
            {
                // Treats a token as expired five minutes before its recorded expiry, so a caller
                // never gets a token that lapses mid-request. Example: with expiry at 10:04 and
                // the clock at 10:00, 10:04 < 10:05 holds and the token is refreshed.
                return accessTokenExpiration < DateTime.Now.AddMinutes(5);
            }
            else
            {
                return true;
            }
        }

        private void ClearAccessToken()
        {
            accessToken = string.Empty;
            accessTokenExpiration = DateTime.MinValue;
        }

        /// <summary>
        /// Resets the refresh token to empty rather than null, because the sign-in paths test it
        /// with IsNullOrWhiteSpace.
        /// </summary>
        private void ClearSession()
        {
            ClearAccessToken();
            tokenStorage.RefreshToken = string.Empty;
            claims = new List<Claim>();
        }

        private string GetAccessTokenInternal()
        {
            // Refreshes through the stored refresh token only. If it is empty or rejected, the
            // exception reaches the caller, because no interactive login is attempted here.
            if (IsAccessTokenExpired())
            {
                RefreshTokens();
            }

            return accessToken;
        }

        private void RefreshTokens()
        {
            var result = oidcClient.RefreshToken(tokenStorage.RefreshToken);
            // Expiry is computed from the local clock plus the server's lifetime. Example:
            // ExpiresIn = 3600 at 09:00 gives 10:00, which IsAccessTokenExpired treats as expired
            // from 09:55.
            StoreTokens(result.AccessToken , result.RefreshToken , DateTime.Now.AddSeconds(result.ExpiresIn) , oidcClient.GetClaims(result.AccessToken));
        }

        private async Task RefreshTokensAsync()
        {
            var result = await oidcClient.RefreshTokenAsync(tokenStorage.RefreshToken);
            var newAccessToken = result.AccessToken;
            var newRefreshToken = result.RefreshToken;
            var expiration = DateTime.Now.AddSeconds(result.ExpiresIn);
            var newClaims = await oidcClient.GetClaimsAsync(result.AccessToken);
            StoreTokens(newAccessToken , newRefreshToken , expiration, newClaims);
        }

        private void StoreTokens(string newAccessToken,string newRefreshToken,DateTime expiration,IList<Claim> newClaims)
        {
            accessToken = newAccessToken;
            // A response without a refresh token stores an empty string. The next expiry then
            // skips the refresh path and goes straight to interactive login.
            tokenStorage.RefreshToken = newRefreshToken ?? string.Empty;
            accessTokenExpiration = expiration;
            // The list is stored as given, not copied. The claim getters therefore return copies,
            // so callers cannot change session state.
            claims = newClaims;
        }

    }
}
