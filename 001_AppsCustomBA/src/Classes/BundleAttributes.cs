using System.Xml.Serialization;

namespace AppsCustomBA.Classes
{
    public class BundleAttributes
    {
        [XmlAttribute("InstalledSize")]
        public string DisplayName { get; set; }
    }
}
