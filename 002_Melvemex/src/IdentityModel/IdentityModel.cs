/*
 * Holds string constants for claim names and OpenID Connect protocol values, grouped into nested
 * static classes by use. Some groups share a literal: "code" appears in three classes and "none"
 * in two, so the enclosing class is what tells them apart.
 */
namespace IdentityModel
{
    public static class JwtClaimTypes
    {
        public const string Name = "name";
        public const string Id = "id";
        public const string Role = "role";
    }

    public static class OidcConstants
    {
        public static class AuthorizeResponse
        {
            public const string Code = "code";
        }

        public static class Algorithms
        {
            public const string None = "none";
        }

        public static class DisplayModes
        {
            public const string Popup = "popup";
        }

        public static class PromptModes
        {
            public const string None = "none";
        }

        public static class ResponseTypes
        {
            public const string Code = "code";
        }

        public static class TokenRequest
        {
            public const string Code = "code";
            public const string Key = "key";
        }
    }
}
