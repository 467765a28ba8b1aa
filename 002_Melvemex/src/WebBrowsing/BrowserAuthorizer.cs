#nullable disable
namespace WebBrowsing;

using System.Linq;

/// <summary>
/// Adds the stored access token as an authorization header by cancelling each top-level navigation
/// to the host the browser first opened and reissuing it with the header attached.
/// </summary>
internal class BrowserAuthorizer : IBrowserAuthorizer
{
    private readonly PlPlacer.Authentication.IAccessTokenSource tokenStore;
    /// <summary>
    /// Maps each attached browser to whether its next navigation is the reissued one that already
    /// carries the header.
    /// </summary>
    private readonly System.Collections.Generic.IDictionary<System.Windows.Forms.WebBrowser, bool> headerAdded;
    /// <summary>
    /// Maps each attached browser to the host of its first navigation, the page the add-in opens;
    /// only that host gets the token.
    /// </summary>
    private readonly System.Collections.Generic.IDictionary<System.Windows.Forms.WebBrowser, string> tokenHost;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal BrowserAuthorizer(PlPlacer.Authentication.IAccessTokenSource a)
    {
        Protection.Runtime.Initialize();
        headerAdded = new System.Collections.Generic.Dictionary<System.Windows.Forms.WebBrowser, bool>();
        tokenHost = new System.Collections.Generic.Dictionary<System.Windows.Forms.WebBrowser, string>();
        if (a == null)
        {
            throw new System.ArgumentNullException(Texts.StringTable.Get(217516));
        }
        tokenStore = a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Attach(System.Windows.Forms.WebBrowser a)
    {
        if (a == null)
        {
            throw new System.ArgumentNullException(Texts.StringTable.Get(9108));
        }
        a.Navigating += OnNavigating;
        // Attaching the same browser twice throws here, after the handler is already subscribed.
        headerAdded.Add(a, false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Detach(System.Windows.Forms.WebBrowser a)
    {
        if (a == null)
        {
            throw new System.ArgumentNullException(Texts.StringTable.Get(9108));
        }
        a.Navigating -= OnNavigating;
        headerAdded.Remove(a);
        tokenHost.Remove(a);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DetachAll()
    {
        // The keys are copied first because Detach removes entries from the dictionary during the
        // loop.
        foreach (var a in headerAdded.Keys.ToList())
        {
            Detach(a);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsHeaderAdded(System.Windows.Forms.WebBrowser a)
    {
        return headerAdded[a];
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetHeaderAdded(System.Windows.Forms.WebBrowser a, bool b)
    {
        headerAdded[a] = b;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnNavigating(object a, System.Windows.Forms.WebBrowserNavigatingEventArgs b)
    {
        var c = a as System.Windows.Forms.WebBrowser;
        if (c != null)
        {
            // The flag toggles, so every user navigation to the add-in's host produces one
            // cancelled attempt and one reissued navigation with the header; other hosts pass
            // through without it.
            if (!tokenHost.ContainsKey(c))
            {
                tokenHost[c] = b.Url.Host;
            }
            if (!IsHeaderAdded(c) && string.Equals(b.Url.Host, tokenHost[c], System.StringComparison.OrdinalIgnoreCase))
            {
                b.Cancel = true;
                string d = string.Format(Texts.StringTable.Get(217550), System.Net.HttpRequestHeader.Authorization.ToString(), Texts.StringTable.Get(217578), tokenStore.GetAccessToken());
                // The flag must be set before Navigate, because the reissued navigation raises
                // Navigating again and must pass through unchanged.
                SetHeaderAdded(c, true);
                c.Navigate(b.Url, b.TargetFrameName, null, d);
            }
            else
            {
                SetHeaderAdded(c, false);
            }
        }
    }
}
