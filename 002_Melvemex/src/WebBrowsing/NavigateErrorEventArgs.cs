#nullable disable
namespace WebBrowsing;

/// <summary>
/// Arguments of a browser's NavigateError event: the address, the frame and the status code of the
/// failed navigation, and a cancel flag the handler sets to suppress the browser's error page.
/// </summary>
public class NavigateErrorEventArgs : System.EventArgs
{
    private readonly string url;
    private readonly string frame;
    private readonly int statusCode;
    private bool cancel;

    public NavigateErrorEventArgs(string a, string b, int c)
    {
        url = a;
        frame = b;
        statusCode = c;
    }

    public string GetUrl()
    {
        return url;
    }

    public string GetFrame()
    {
        return frame;
    }

    public int GetStatusCode()
    {
        return statusCode;
    }

    public bool GetCancel()
    {
        return cancel;
    }

    public void SetCancel(bool a)
    {
        cancel = a;
    }
}
