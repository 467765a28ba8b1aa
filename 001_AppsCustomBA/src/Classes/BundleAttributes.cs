/*
 * Maps the DisplayName XML attribute of the bundle properties element.
 */
using System.Xml.Serialization;

namespace AppsCustomBA.Classes
{
    public class BundleAttributes
    {
        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
