/*
 * Deserialization target for the WiX bootstrapper application data: the bundle properties element
 * fills BundleAttributes, and each package properties element is appended to Packages, which the
 * constructor creates empty.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace AppsCustomBA.Classes
{
    [XmlRoot("BootstrapperApplicationData", IsNullable = false, Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public class BundleInfo
    {
        [XmlElement("WixBundleProperties")]
        public BundleAttributes BundleAttributes { get; set; }

        [XmlElement("WixPackageProperties")]
        public Collection<PackageInfo> Packages { get; private set; }

        public BundleInfo()
        {
            Packages = new Collection<PackageInfo>();
        }
    }
}
