namespace Melvemex.PlPlacer.Resources.Localization
{
    /// <summary>The texts of the web-service clients: request descriptions for the log, and failures; their resource texts are not in the tree, so each is the placeholder of its key.</summary>
    public static class LocalesResources
    {
        public static string DLForConfigVariant => HiddenStrings.Placeholder.Key("LocalesResources.DLForConfigVariant");

        public static string DLForFittingConfigVariant => HiddenStrings.Placeholder.Key("LocalesResources.DLForFittingConfigVariant");

        public static string DataLoadingWrapper => HiddenStrings.Placeholder.Key("LocalesResources.DataLoadingWrapper");

        public static string HttpExceptionMessage => HiddenStrings.Placeholder.Key("LocalesResources.HttpExceptionMessage");
    }
}
