#nullable disable
namespace WebBrowsing;

/// <summary>
/// Adds the stored access token to the navigations of the browsers it is attached to
/// (BrowserAuthorizer); no member of it is called by the code in the tree yet.
/// </summary>
internal interface IBrowserAuthorizer
{
}
