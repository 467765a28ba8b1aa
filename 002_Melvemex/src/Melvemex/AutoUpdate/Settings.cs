namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// The update check's own messages. Their resource file is not in the tree, so each text is
    /// the placeholder built from its name (stubs/HiddenStrings/Placeholder.cs).
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string ProductSettings_AssemblyCompanyNotSet => HiddenStrings.Placeholder.Key("Settings.ProductSettings_AssemblyCompanyNotSet");

        public string ProductSettings_AssemblyTitleNotSet => HiddenStrings.Placeholder.Key("Settings.ProductSettings_AssemblyTitleNotSet");
    }
}
