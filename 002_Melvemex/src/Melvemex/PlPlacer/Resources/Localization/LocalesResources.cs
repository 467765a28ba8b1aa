namespace Melvemex.PlPlacer.Resources.Localization
{
    /// <summary>The texts of the web-service clients: request descriptions for the log, and failures.</summary>
    public static class LocalesResources
    {
        public static string DLForConfigVariant => "Loading the configuration variants of product line {0}, type {1}, diameter {2}";

        public static string DLForFittingConfigVariant => "Loading the fitting variants of product line {0}, group {1}, type {2}, diameters {3} to {4}";

        public static string DataLoadingWrapper => "Loading the article providers";

        public static string HttpExceptionMessage => "The service answered {0} ({1})";

        public static string Diameter => "diameter";
    }
}
