namespace Melvemex.AppsStore.Credentials
{
    /// <summary>
    /// Credentials for the app-store calls: gives the value of the Authorization header that
    /// AddinsHelperClient.HeaderLoaderDecorator puts on every request.
    /// </summary>
    public abstract class HttpCredentials
    {
        public abstract string GetAuthorizationHeaderValue();
    }
}
