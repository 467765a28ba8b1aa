/*
 * Signs a user in against an OpenID Connect provider, and also reads user-info claims, refreshes
 * tokens and revokes refresh tokens, each in a blocking and an async form. The constructor checks
 * the settings and builds one HTTP handler chain that is kept for the object's lifetime.
 * CreateClientOptions combines the settings and that handler into fresh client options on every
 * call. The blocking forms run the async form on the thread pool and unwrap AggregateException;
 * Login instead runs an STA thread with a dispatcher loop so the embedded browser dialog can work.
 * Error paths run through ThrowIfError, ThrowIfTokenTimeInvalid and RethrowKnownException, which
 * turn token-lifetime failures into TokenTimeInvalidException and surface a WrappedSignInException
 * before falling back to ServiceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.IdentityModel.Tokens;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient.Results;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace BRARENO {
    /// <summary>
    /// 認証機能を持つオブジェクトを実装します。
    /// </summary>
    internal class OidcAuthenticator : IOidcAuthenticator {
        /// <summary>
        /// Handler chain built once in the constructor, always topped by an
        /// ExceptionLoggingHandler. It is the back channel for every OidcClient made by
        /// CreateClientOptions and for the HttpClient in RevokeRefreshTokenAsync.
        /// </summary>
        private readonly System.Net.Http.HttpMessageHandler messageHandler;
        /// <summary>
        /// Settings checked in the constructor: ClientId, Scope, ClientSecret and ServiceUrl are
        /// never null or whitespace after construction.
        /// </summary>
        private readonly SignIn.SignInSettings connectionOption;
        /// <summary>
        /// Owner window handed to LoginWindowHost for the login dialog; the constructor rejects
        /// IntPtr.Zero.
        /// </summary>
        private readonly IntPtr windowHandle;
        /// <summary>
        /// 新しい<see cref="OidcAuthenticator" />クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="option">接続オプション。</param>
        /// <param name="hWnd">ダイアログ表示に使用するウィンドウのハンドル。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OidcAuthenticator(SignIn.SignInSettings option, IntPtr hWnd)
            : this(option, null as System.Net.Http.HttpMessageHandler, hWnd) { }
        /// <summary>
        /// 新しい<see cref="OidcAuthenticator" />クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="option">接続オプション。</param>
        /// <param name="handler">HTTP リクエストを処理するために使用するメッセージ ハンドラ。nullの場合は既定の値が使用されます。</param>
        /// <param name="hWnd">ダイアログ表示に使用するウィンドウのハンドル。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OidcAuthenticator(SignIn.SignInSettings option, System.Net.Http.HttpMessageHandler handler, IntPtr hWnd) {
            // Each required setting is checked before any field is set, so a failing constructor
            // leaves no partly built object in use.
            if (option == null) {
                throw new ArgumentNullException("option");
            }
            if (string.IsNullOrWhiteSpace(option.ClientId)) {
                throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(217970), "option");
            }
            if (string.IsNullOrWhiteSpace(option.Scope)) {
                throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(218070), "option");
            }
            if (string.IsNullOrWhiteSpace(option.ClientSecret)) {
                throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(218158), "option");
            }
            if (string.IsNullOrWhiteSpace(option.ServiceUrl)) {
                throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(218274), "option");
            }
            if (hWnd == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException("hWnd");
            }
            connectionOption = option;
            windowHandle = hWnd;
            // When the caller passes a DelegatingHandler chain, this walks to its innermost
            // DelegatingHandler. For example, A → B (InnerHandler null) ends on B, and B then gets
            // a new HttpClientHandler. Without that handler, sending through the chain would fail
            // because it has no terminal handler.
            var delegatingHandler = handler as System.Net.Http.DelegatingHandler;
            if (delegatingHandler != null) {
                // The loop stops at the first inner handler that is not a DelegatingHandler, such
                // as an HttpClientHandler, and leaves that handler in place.
                while(delegatingHandler.InnerHandler != null && delegatingHandler.InnerHandler is System.Net.Http.DelegatingHandler) {
                    delegatingHandler = delegatingHandler.InnerHandler as System.Net.Http.DelegatingHandler;
                }
                if (delegatingHandler.InnerHandler == null) {
                    delegatingHandler.InnerHandler = new System.Net.Http.HttpClientHandler();
                }
            }
            // A null handler falls back to a plain HttpClientHandler. In either case the result is
            // wrapped once more, so all traffic passes through ExceptionLoggingHandler.
            messageHandler = new BrarivoPlPlacer.Networking.ExceptionLoggingHandler(handler ?? new System.Net.Http.HttpClientHandler());
        }
        /// <summary>
        /// ユーザー情報を問い合わせて、クライム情報の一覧を取得します。
        /// </summary>
        /// <param name="accessToken">問合せの対象となるユーザーのアクセストークンです。</param>
        /// <returns>クライム情報を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Claim> GetClaims(string accessToken) {
            // Checked here as well as in GetClaimsAsync, so a bad token fails on the caller's
            // thread with a plain ArgumentException rather than inside the task.
            if (string.IsNullOrWhiteSpace(accessToken)) {
                throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67886), "accessToken");
            }
            try {
                // Task.Run keeps the async work off the caller's synchronization context, so
                // blocking on Result cannot wait on a context this thread holds. Failures arrive
                // wrapped in AggregateException.
                return Task.Run(async () => await GetClaimsAsync(accessToken)).Result;
            } catch (AggregateException ex) {
                // Rethrows the first non-aggregate inner exception and keeps its original stack
                // trace.
                ExceptionDispatchInfo.Capture(UnwrapAggregateException(ex)).Throw();
            }
            // Throw never returns, so this line only gives the method a value on a path that
            // cannot be reached.
            return new List<Claim>(0);
        }
        /// <summary>
        /// ユーザー情報を問い合わせて、クライム情報の一覧を取得します。
        /// </summary>
        /// <param name="accessToken">問合せの対象となるユーザーのアクセストークンです。</param>
        /// <returns>クライム情報を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<Claim>> GetClaimsAsync(string accessToken) {
            if (string.IsNullOrWhiteSpace(accessToken)) {
                throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67886), "accessToken");
            }
            try {
                // A new OidcClient is built from fresh options for each call; only messageHandler
                // is shared between calls.
                var result = await new OidcClient(CreateClientOptions()).GetUserInfoAsync(accessToken);
                // An error result becomes an exception here, so only successful results reach the
                // claim list.
                ThrowIfError(result.IsError, result.Error);
                return result.Claims.ToList();
            } catch(PlPlacer.Exceptions.ServiceException) {
                throw;
            } catch(Exception ex) {
                // Other failures are checked in a fixed order: first for an expired or
                // not-yet-valid token anywhere in the inner chain, then for a
                // WrappedSignInException, and only then is the exception rethrown as is.
                ThrowIfTokenTimeInvalid(ex);
                RethrowKnownException(ex);
                throw;
            }
        }
        /// <summary>
        /// ユーザーが持つアクセス許可と、アイデンティティ プロバイダーから、この「アプリケーション」
        /// に対するアクセストークンを問い合わせ、取得または、更新します。
        /// </summary>
        /// <returns>ログイン結果を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginResult Login() {
            // These two locals are written by the continuation on the worker thread and read here
            // only after Join, which orders the reads after the writes.
            LoginResult loginResult = null;
            Exception exception = null;
            Thread thread = new Thread(delegate() {
                    // The continuation stores the result or the failure instead of throwing it. A
                    // failed t.Result leaves loginResult null and sets exception to the unwrapped
                    // inner exception.
                    LoginAsync().ContinueWith(t => {
                        try {
                            loginResult = t.Result;
                            ThrowIfError(loginResult.IsError, loginResult.Error);
                        } catch (AggregateException ex) {
                            exception = UnwrapAggregateException(ex);
                        } catch (Exception ex) {
                            exception = ex;
                        } finally {
                            // Shutting down the dispatcher ends Dispatcher.Run below, and that
                            // lets the thread finish so Join can return.
                            Dispatcher.CurrentDispatcher.InvokeShutdown();
                        }
                    }, TaskContinuationOptions.ExecuteSynchronously);

                    // If LoginAsync finished synchronously, for example when it failed before its
                    // first await, the continuation has already run here and started shutdown.
                    // Calling Run then is skipped, so the thread does not wait for a shutdown that
                    // has already happened.
                    if (!Dispatcher.CurrentDispatcher.HasShutdownStarted) {
                        Dispatcher.Run();
                    }
                });
            // The browser dialog needs a single-threaded apartment and a running dispatcher, so
            // the login runs on its own STA thread while the calling thread blocks on Join.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (exception != null) {
                // Exceptions that already have their final type are rethrown unchanged. Any other
                // exception first gets the token-lifetime check, which may replace it with
                // TokenTimeInvalidException.
                if (exception is PlPlacer.Exceptions.ServiceException ||
                    exception is SignInExceptions.WrappedSignInException) {
                    ExceptionDispatchInfo.Capture(exception).Throw();
                }
                ThrowIfTokenTimeInvalid(exception);
                ExceptionDispatchInfo.Capture(exception).Throw();
            }
            return loginResult;
        }
        /// <summary>
        /// ユーザーが持つアクセス許可と、アイデンティティ プロバイダーから、この「アプリケーション」
        /// に対するアクセストークンを問い合わせ、取得または、更新します。
        /// </summary>
        /// <returns>ログイン結果を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<LoginResult> LoginAsync() {
            try {
                OidcClientOptions options = CreateClientOptions();
                // The login dialog is owned by the window given to the constructor, and the
                // embedded browser shows the provider's pages inside it.
                Melvemex.PlPlacer.Interfaces.Browser.IBrowserWindow browserHost = new LoginDialogs.LoginWindowHost(windowHandle);
                options.Browser = new Authentication.EmbeddedBrowser(browserHost);
                // The browser runs in visible mode with a 300-second timeout. A "prompt" value is
                // added to the authorize request's front-channel parameters.
                var result = await new OidcClient(options)
                                                                        .LoginAsync(new LoginRequest { BrowserDisplayMode = DisplayMode.Visible,
                                                                                    BrowserTimeout = 300,
                                                                                    FrontChannelExtraParameters = new Dictionary<string, string> { { "prompt", OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(218640) } } });

                // An error result is turned into an exception, so a LoginResult returned from here
                // is never an error result.
                ThrowIfError(result.IsError, result.Error);

                return result;
            } catch(PlPlacer.Exceptions.ServiceException) {
                throw;
            } catch(Exception ex) {
                ThrowIfTokenTimeInvalid(ex);
                RethrowKnownException(ex);
                throw;
            }
        }
        /// <summary>
        /// リフレッシュ トークンを失効させます。
        /// </summary>
        /// <param name="refreshToken">リフレッシュ トークンの文字列。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RevokeRefreshToken(string refreshToken) {
            if (string.IsNullOrWhiteSpace(refreshToken)) {
                throw new ArgumentNullException("refreshToken");
            }
            try {
                Task.Run(async () => await RevokeRefreshTokenAsync(refreshToken)).Wait();
            } catch (AggregateException ex) {
                ExceptionDispatchInfo.Capture(UnwrapAggregateException(ex)).Throw();
            }
        }
        /// <summary>
        /// リフレッシュ トークンを失効させます。
        /// </summary>
        /// <param name="refreshToken">リフレッシュ トークンの文字列。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task RevokeRefreshTokenAsync(string refreshToken) {
            if (string.IsNullOrWhiteSpace(refreshToken)) {
                throw new ArgumentNullException("refreshToken");
            }
            try {
                // false keeps the shared messageHandler alive after this client, so later calls
                // can still use it.
                var httpClient = new System.Net.Http.HttpClient(messageHandler, false);
                // The revocation endpoint is not part of the settings; it is read from the
                // provider's discovery document at ServiceUrl.
                var discovery = await httpClient.GetDiscoveryDocumentAsync(connectionOption.ServiceUrl);
                // Discovery results carry their own exception, which is passed on so
                // token-lifetime and WrappedSignInException checks can see it.
                ThrowIfError(discovery.IsError, discovery.Error, discovery.Exception);
                // The client authenticates with its id and secret, and the token is marked as a
                // refresh token through the type hint.
                var revocation = await httpClient.RevokeTokenAsync(new TokenRevocationRequest { Address = discovery.RevocationEndpoint,
                                                                                        ClientId = connectionOption.ClientId,
                                                                                        ClientSecret = connectionOption.ClientSecret,
                                                                                        Token = refreshToken, TokenTypeHint = IdentityModel.OidcConstants.TokenTypes.RefreshToken });
                ThrowIfError(revocation.IsError, revocation.Error, revocation.Exception);
            } catch(PlPlacer.Exceptions.ServiceException) {
                throw;
            } catch(SignInExceptions.WrappedSignInException) {
                throw;
            } catch(Exception ex) {
                ThrowIfTokenTimeInvalid(ex);
                RethrowKnownException(ex);
                throw;
            }
        }
        /// <summary>
        /// 期限が切れたアクセストークンを無効化して、更新し、アクセストークンを取得します。
        /// </summary>
        /// <param name="refreshToken">リフレッシュ トークンの文字列。</param>
        /// <returns>結果を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RefreshTokenResult RefreshToken(string refreshToken) {
            if (string.IsNullOrWhiteSpace(refreshToken)) {
                throw new ArgumentNullException("refreshToken");
            }
            try {
                return Task.Run(async () => await RefreshTokenAsync(refreshToken)).Result;
            } catch (AggregateException ex) {
                ExceptionDispatchInfo.Capture(UnwrapAggregateException(ex)).Throw();
            }
            return null;
        }
        /// <summary>
        /// 期限が切れたアクセストークンを無効化して、更新し、アクセストークンを取得します。
        /// </summary>
        /// <param name="refreshToken">リフレッシュ トークンの文字列。</param>
        /// <returns>結果を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken) {
            if (string.IsNullOrWhiteSpace(refreshToken)) {
                throw new ArgumentNullException("refreshToken");
            }
            try {
                // The provider returns a new token set for the refresh token. Any error comes back
                // as an error result and is not thrown.
                var result = await new OidcClient(CreateClientOptions()).RefreshTokenAsync(refreshToken);
                ThrowIfError(result.IsError, result.Error);
                return result;
            } catch(PlPlacer.Exceptions.ServiceException) {
                throw;
            } catch(Exception ex) {
                ThrowIfTokenTimeInvalid(ex);
                RethrowKnownException(ex);
                throw;
            }
        }
        /// <summary>エラーの場合は、例外を送出します。</summary>
        /// <param name="isError">エラーのときは真。さもなくば偽。</param>
        /// <param name="error">エラーの場合の既定のメッセージ。</param>
        /// <param name="innerException">元となっている例外。</param>
        /// <exception cref="PlPlacer.Exceptions.ServiceException"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowIfError(bool isError, string error, Exception innerException = null) {
            // A successful result returns at once. An error result is then checked in priority
            // order: token-lifetime problems in the inner exception chain, then the same in the
            // error text, then a WrappedSignInException in the chain, and finally a generic
            // ServiceException.
            if (!isError) {
                return;
            }
            if (innerException != null) {
                ThrowIfTokenTimeInvalid(innerException);
            }
            // The text check catches token-lifetime failures that exist only as text, for example
            // an error string that names SecurityTokenExpiredException without any inner
            // exception.
            ThrowIfTokenTimeInvalid(error);
            if (innerException != null) {
                RethrowKnownException(innerException);
            }
            // Reached only when no earlier check threw; the original error text and inner
            // exception are both kept.
            throw new PlPlacer.Exceptions.ServiceException(error, innerException);
        }
        /// <summary>
        /// エラーが発生した場合は、指定した例外に応じて、当該例外を再送出します。
        /// </summary>
        /// <param name="exception">検査に使う例外。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RethrowKnownException(Exception exception) {
            // Walks the InnerException chain and rethrows the first WrappedSignInException it
            // finds with its original stack trace. If none is found it returns without doing
            // anything, so the caller's next statement decides the outcome.
            var current = exception;
            while (current != null &&
                    !(current is SignInExceptions.WrappedSignInException)) {
                current = current.InnerException;
            }
            if (current != null) {
                ExceptionDispatchInfo.Capture(current).Throw();
            }
        }
        /// <summary>
        /// エラーが発生した場合は、指定した例外に応じて、状態コードを含んだ独自例外を生成します。
        /// </summary>
        /// <param name="exception">検査に使う例外。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowIfTokenTimeInvalid(Exception exception) {
            // Finds a token-lifetime exception at any depth. For example, an HttpRequestException
            // whose inner exception is SecurityTokenExpiredException matches. The new exception
            // wraps the outermost exception passed in, not the matching inner one.
            for (Exception current = exception; current != null; current = current.InnerException) {
                if (current is SecurityTokenNotYetValidException ||
                    current is SecurityTokenExpiredException) {
                    throw new SignInExceptions.TokenTimeInvalidException(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(), 1397948417), exception);
                }
            }
        }
        /// <summary>
        /// エラーが発生した場合は、指定したメッセージに応じて、状態コードを含んだ独自例外を生成します。
        /// </summary>
        /// <param name="message">検査に使う文字列。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowIfTokenTimeInvalid(string message) {
            // Matches the exception type's full name anywhere in the text, ignoring case. The
            // not-yet-valid check comes first, so if both names appear, that one wins. A
            // synthesized exception built from the text becomes the inner exception.
            if (message.IndexOf(typeof(SecurityTokenNotYetValidException).FullName, StringComparison.OrdinalIgnoreCase) >= 0) {
                throw new SignInExceptions.TokenTimeInvalidException(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(), 1397948417), new SecurityTokenNotYetValidException(message));
            }
            if (message.IndexOf(typeof(SecurityTokenExpiredException).FullName, StringComparison.OrdinalIgnoreCase) >= 0) {
                throw new SignInExceptions.TokenTimeInvalidException(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(), 1397948417), new SecurityTokenExpiredException(message));
            }
        }
        /// <summary>
        /// 目的の「OpenID Connect」クライアント オブジェクトを構成するために必要なオプションを組み立てます。
        /// </summary>
        /// <returns>目的の「OpenID Connect」クライアント オブジェクトを構成するオプションを返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private OidcClientOptions CreateClientOptions() {
            // A new options object is built on every call, so the Browser that LoginAsync sets
            // never leaks into the claims or refresh calls.
            return new OidcClientOptions{
                Authority = connectionOption.ServiceUrl,
                ClientId = connectionOption.ClientId,
                ClientSecret = connectionOption.ClientSecret,
                Scope = connectionOption.Scope,
                RedirectUri = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(218410),
                ResponseMode = OidcClientOptions.AuthorizeResponseMode.FormPost,
                Flow = OidcClientOptions.AuthenticationFlow.AuthorizationCode,
                Policy = new Policy{
                    RequireAccessTokenHash = false,
                },
                BackchannelHandler = messageHandler,
            };
        }
        /// <summary>
        /// 特定された例外を返します。
        /// </summary>
        /// <param name="exception">例外の集合。</param>
        /// <returns>特定された例外を返します。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Exception UnwrapAggregateException(AggregateException exception) {
            // Follows InnerException, which for an AggregateException is its first inner
            // exception, until it reaches a non-aggregate exception. For example,
            // Aggregate(Aggregate(HttpRequestException)) yields the HttpRequestException. An
            // aggregate with no inner exception leaves current null, so the original is returned.
            Exception current = exception;
            while(current is AggregateException) {
                current = current.InnerException;
            }
            return current ?? exception;
        }
        /// <summary>
        /// The interface members only forward to the public methods, so both entry points behave
        /// the same.
        /// </summary>
        LoginResult IOidcAuthenticator.Login() => Login();
        Task<LoginResult> IOidcAuthenticator.LoginAsync() => LoginAsync();
        /// <summary>
        /// Logout on the interface revokes the refresh token and does nothing else.
        /// </summary>
        void IOidcAuthenticator.Logout(string refreshToken) => RevokeRefreshToken(refreshToken);
        Task IOidcAuthenticator.LogoutAsync(string refreshToken) => RevokeRefreshTokenAsync(refreshToken);
        RefreshTokenResult IOidcAuthenticator.RefreshToken(string refreshToken) => RefreshToken(refreshToken);
        Task<RefreshTokenResult> IOidcAuthenticator.RefreshTokenAsync(string refreshToken) => RefreshTokenAsync(refreshToken);
        IList<Claim> IOidcAuthenticator.GetClaims(string accessToken) => GetClaims(accessToken);
        Task<IList<Claim>> IOidcAuthenticator.GetClaimsAsync(string accessToken) => GetClaimsAsync(accessToken);
    }
}
