namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// The update check's own messages.
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string ProductSettings_AssemblyCompanyNotSet => "The product assembly has no AssemblyCompany attribute.";

        public string ProductSettings_AssemblyTitleNotSet => "The product assembly has no AssemblyTitle attribute.";
    }
}
