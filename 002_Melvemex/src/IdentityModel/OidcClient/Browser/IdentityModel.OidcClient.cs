/*
 * Declares a browser contract whose InvokeAsync takes options and asynchronously yields a result,
 * plus enums for outcome kinds and window visibility.
 */
using IdentityModel.OidcClient.Browser;
using System.Threading.Tasks;

namespace IdentityModel.OidcClient.Browser
{
    public interface IBrowser
    {
        Task<BrowserResult> InvokeAsync(BrowserOptions options);
    }

    public enum BrowserResultType
    {
        Success,
        HttpError,
        UserCancel,
        Timeout,
        UnknownError
    }
    
    public enum DisplayMode
    {
        Visible,
        Hidden
    }
}
