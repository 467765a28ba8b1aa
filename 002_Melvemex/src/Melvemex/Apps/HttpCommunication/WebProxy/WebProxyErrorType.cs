/*
 * Web proxy error codes; None is zero, the enum's default value.
 */
namespace Melvemex.Apps.HttpCommunication.WebProxy
{
    public enum WebProxyErrorType
    {
        None = 0,
        ConnectionRefused = 1,
        ProxyAuthentication = 2,
        NetworkUnreachable = 3,
        ProxyServerRequired = 4
    }
}
