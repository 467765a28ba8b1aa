namespace SettingsSources
{
    /// <summary>
    /// The settings source handed to COM clients; EnvironmentSettingsProvider (the environment-variable default) is
    /// the one in the tree. No caller reaches a member through this type, so none is declared.
    /// </summary>
    public interface IComSettingsProvider
    {
    }
}
