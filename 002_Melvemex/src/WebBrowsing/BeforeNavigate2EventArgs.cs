#nullable disable
namespace WebBrowsing;

/// <summary>
/// Arguments of a browser's BeforeNavigate2 event: the target address and the posted body, and a
/// cancel flag the handler sets to stop the navigation.
/// </summary>
public class BeforeNavigate2EventArgs : System.EventArgs
{
    private readonly string url;
    private readonly byte[] postData;
    private bool cancel;

    public BeforeNavigate2EventArgs(string a, byte[] b)
    {
        url = a;
        postData = b;
    }

    public string GetUrl()
    {
        return url;
    }

    /// <summary>The posted body, or null when the navigation posts nothing.</summary>
    public byte[] GetPostData()
    {
        return postData;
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
