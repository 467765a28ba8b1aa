/*
 * Internal read-write holder for a single refresh token string.
 */
namespace PlPlacer.Authentication.Storage
{
    internal interface IRefreshTokenStore
    {
        string RefreshToken { get; set; }
    }
}
