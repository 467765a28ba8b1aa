// Stand-in for the Localization resource class (Localization.Resources) that WebProxyException reads its texts from.
// Its resource file is not in the tree, so each text is a placeholder built from its name (see stubs/HiddenStrings/Placeholder.cs).
using HiddenStrings;

namespace Localization
{
    internal static class Resources
    {
        public static string WebProxyErrorType_ConnectionRefused { get { return Placeholder.Key("Resources.WebProxyErrorType_ConnectionRefused"); } }
        public static string WebProxyErrorType_ConnectionRefused_Detailed { get { return Placeholder.Key("Resources.WebProxyErrorType_ConnectionRefused_Detailed"); } }
        public static string WebProxyErrorType_NetworkUnreachable { get { return Placeholder.Key("Resources.WebProxyErrorType_NetworkUnreachable"); } }
        public static string WebProxyErrorType_NetworkUnreachable_Detailed { get { return Placeholder.Key("Resources.WebProxyErrorType_NetworkUnreachable_Detailed"); } }
        public static string WebProxyErrorType_ProxyAuthenticationRequired { get { return Placeholder.Key("Resources.WebProxyErrorType_ProxyAuthenticationRequired"); } }
        public static string WebProxyErrorType_ProxyAuthenticationRequired_Detailed { get { return Placeholder.Key("Resources.WebProxyErrorType_ProxyAuthenticationRequired_Detailed"); } }
    }
}
