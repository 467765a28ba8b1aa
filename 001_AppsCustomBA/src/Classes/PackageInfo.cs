using System.Xml.Serialization;

namespace AppsCustomBA.Classes
{
    /// <summary>
    /// One WixPackageProperties element of BootstrapperApplicationData.xml.
    /// </summary>
    public class PackageInfo
    {
        [XmlAttribute("Package")]
        public string Id { get; set; }

        [XmlAttribute("InstalledSize")]
        public string InstalledSize { get; set; }
    }
}
