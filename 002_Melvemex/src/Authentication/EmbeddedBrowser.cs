/*
 * Implements an OIDC-client browser on top of a host window. InvokeAsync sets the options,
 * subscribes three handlers, navigates to the start URL and then waits on a semaphore. Whichever
 * handler runs first fills the shared result and releases that semaphore: reaching the end URL
 * gives Success, a navigation error gives HttpError, and closing the host leaves the default
 * UserCancel. Afterwards the handlers are removed and the host is closed.
 */
#nullable disable
namespace Authentication;

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;

public class EmbeddedBrowser : IBrowser
{
    private readonly BrowserResult result;
    /// <summary>
    /// Starts at count 0 with a maximum of 1, so InvokeAsync blocks until one handler calls
    /// Release.
    /// </summary>
    private readonly SemaphoreSlim signal;
    private readonly Melvemex.PlPlacer.Interfaces.Browser.IBrowserWindow host;
    private BrowserOptions options;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EmbeddedBrowser(Melvemex.PlPlacer.Interfaces.Browser.IBrowserWindow a)
    {
        Protection.Runtime.Initialize();
        if (a == null)
        {
            throw new System.ArgumentNullException(Texts.StringTable.Get(217616));
        }

        if (a.WebBrowserEvents == null)
        {
            throw new System.ArgumentException(Texts.StringTable.Get(217652), Texts.StringTable.Get(217738));
        }

        host = a;
        signal = new SemaphoreSlim(0, 1);
        // Stays UserCancel unless a handler changes it, which is what a window closed by the user
        // returns.
        result = new BrowserResult { ResultType = BrowserResultType.UserCancel };
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public async Task<BrowserResult> InvokeAsync(BrowserOptions a, CancellationToken cancellationToken = default)
    {
        if (a == null)
        {
            throw new System.ArgumentNullException(Texts.StringTable.Get(84606));
        }

        if (string.IsNullOrWhiteSpace(a.StartUrl))
        {
            throw new System.ArgumentException(Texts.StringTable.Get(218536), Texts.StringTable.Get(218572));
        }

        if (string.IsNullOrWhiteSpace(a.EndUrl))
        {
            throw new System.ArgumentException(Texts.StringTable.Get(218592), Texts.StringTable.Get(218624));
        }

        // Stored before navigation starts because OnBeforeNavigate2 reads EndUrl and ResponseMode
        // from it.
        options = a;
        host.WebBrowserEvents.BeforeNavigate2 += OnBeforeNavigate2;
        host.WebBrowserEvents.NavigateError += OnNavigateError;
        host.Closed += OnHostClosed;
        try
        {
            host.Navigate(a.StartUrl);
            await signal.WaitAsync(cancellationToken);
            // Disposed after the first wait, so each instance serves only one InvokeAsync call. If
            // cancellation makes WaitAsync throw, this line is skipped but the finally block still
            // runs.
            signal.Dispose();
        }
        finally
        {
            // Handlers are removed before host.Close(), so the Closed event raised by that call
            // never reaches OnHostClosed.
            host.WebBrowserEvents.BeforeNavigate2 -= OnBeforeNavigate2;
            host.WebBrowserEvents.NavigateError -= OnNavigateError;
            host.Closed -= OnHostClosed;
            host.Close();
        }

        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnHostClosed(object a, EventArgs b)
    {
        signal.Release();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnBeforeNavigate2(object a, WebBrowserControls.BrowserNavigatingEventArgs b)
    {
        // This is a prefix match that ignores case, so the end URL with any query string or
        // fragment appended still matches.
        if (b.GetUrl().StartsWith(options.EndUrl, StringComparison.OrdinalIgnoreCase))
        {
            // Cancelling stops the browser from loading the redirect target itself.
            b.SetCancel(true);
            result.ResultType = BrowserResultType.Success;

            if (options.ResponseMode == OidcClientOptions.AuthorizeResponseMode.FormPost)
            {
                // In form-post mode the response is in the POST body, decoded as UTF-8. Missing
                // post data gives an empty string.
                result.Response = System.Text.Encoding.UTF8.GetString(b.GetPostData() ?? new byte[0]);
            }
            else
            {
                // In other modes the parameters travel in the URL, so the whole URL is returned.
                result.Response = b.GetUrl();
            }
            signal.Release();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnNavigateError(object a, WebBrowserControls.BrowserNavigateErrorEventArgs b)
    {
        // Cancels the error page and records the status code as text in Error.
        b.SetCancel(true);
        result.ResultType = BrowserResultType.HttpError;
        result.Error = b.GetStatusCode().ToString();
        signal.Release();

        Melvemex.Logging.LogWriter.Write(
            Texts.StringTable.Get(217774),
            Melvemex.Logger.LogMessages.ERROR_FOUND,
            string.Format(
                Texts.StringTable.Get(217804),
                b.GetUrl(),
                b.GetFrame(),
                b.GetStatusCode())
        );
    }
}
