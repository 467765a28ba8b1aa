/*
 * Wraps a dialog window owned by a native window handle so that it works as an IBrowserWindow. Its
 * embedded browser is exposed as the event source. Navigate shows the window the first time it is
 * needed, and the window's Closed event is passed on to this class's own Closed subscribers.
 */
#nullable disable
namespace LoginDialogs;


public class LoginWindowHost : Melvemex.PlPlacer.Interfaces.Browser.IBrowserWindow
{
    private readonly Views.EndDialog window;
    private readonly Melvemex.PlPlacer.Interfaces.Windows.IWebBrowserEvents webBrowserEvents;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public LoginWindowHost(System.IntPtr a)
    {
        Protection.Runtime.Initialize();
        if (a == System.IntPtr.Zero)
        {
            // A zero handle is rejected because the dialog needs a real owner window.
            throw new System.ArgumentOutOfRangeException(Texts.StringTable.Get(217594));
        }
        window = new Views.EndDialog();
        var b = new System.Windows.Interop.WindowInteropHelper(window);
        // Setting a native handle as the owner keeps the dialog tied to that window.
        b.Owner = a;
        webBrowserEvents = window.Browser;
        window.Closed += OnWindowClosed;
    }

    public Melvemex.PlPlacer.Interfaces.Windows.IWebBrowserEvents WebBrowserEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return webBrowserEvents; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Close()
    {
        window.Close();
    }

    public event System.EventHandler Closed;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Navigate(string a)
    {
        if (string.IsNullOrWhiteSpace(a))
        {
            // Empty and whitespace-only URLs also raise ArgumentNullException, not only null.
            throw new System.ArgumentNullException(Texts.StringTable.Get(199938));
        }

        // The window is shown only when it is not already visible, so repeated navigations reuse
        // the open window.
        if (!window.IsVisible)
        {
            window.Show();
        }

        window.Browser.Navigate(a);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnWindowClosed(object a, System.EventArgs b)
    {
        // Unsubscribes first, then notifies listeners such as EmbeddedBrowser. The
        // null-conditional call means nothing happens when there are no subscribers.
        window.Closed -= OnWindowClosed;
        Closed?.Invoke(this, System.EventArgs.Empty);
    }
}
