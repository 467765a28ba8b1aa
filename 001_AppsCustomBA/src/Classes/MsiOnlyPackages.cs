namespace AppsCustomBA.Classes
{
    /// <summary>
    /// An installed product of the app's MSI upgrade code that no registered bundle owns.
    /// </summary>
    public class MsiOnlyPackages
    {
        public string upgradecode { get; private set; }
        public string msiproductcode { get; private set; }
        public string isperuser { get; private set; }
        public string version { get; private set; }

        public MsiOnlyPackages(string Upgradecode, string Msiproductcode, string Isperuser, string Version)
        {
            upgradecode = Upgradecode;
            msiproductcode = Msiproductcode;
            isperuser = Isperuser;
            version = Version;
        }
    }
}
