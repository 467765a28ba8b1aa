namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using PlPlacer.Common;

    /// <summary>
    /// The add-in's key/value settings file (the entries beside the assembly, looked up by key);
    /// this is PlPlacer.Common.KeyValueSettings.
    /// </summary>
    public static class AddinSettings
    {
        public static KeyValueSettings GetInstance() => KeyValueSettings.GetInstance();
    }
}
