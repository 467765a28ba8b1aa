namespace BrarivoPlPlacer.Resources
{
    /// <summary>The project parameter the connection settings are kept in (whether nominal pipe diameters are used).</summary>
    public static class ConnectioSettingsConstants
    {
        public const string BUNDLE_SETTING_NAME = "Nominale Rohrweite";
    }
}
