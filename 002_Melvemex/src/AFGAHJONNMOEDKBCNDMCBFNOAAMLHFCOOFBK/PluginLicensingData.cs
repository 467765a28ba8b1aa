namespace AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK
{
    /// <summary>
    /// The settings store as the licence-notice shell reads it: the user's language and the
    /// folder the add-in's notice files are installed in.
    /// </summary>
    public interface PluginLicensingData
    {
        string Language { get; }

        string PluginFolder();
    }
}
