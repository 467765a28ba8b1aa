/*
 * Reads BootstrapperApplicationData.xml from the folder holding the executing assembly and
 * deserializes it into a BundleInfo. The file is read again on every Load call, and a missing file
 * or malformed XML reaches the caller as an exception.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace AppsCustomBA.Classes
{
    public class BundleInfoLoader
    {
        public static BundleInfo Load()
        {
            var strXml = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                      "BootstrapperApplicationData.xml");
            XmlSerializer serializer = new XmlSerializer(typeof(BundleInfo));
            BundleInfo bundleInfo;
            using (FileStream strReader = new FileStream(strXml,FileMode.Open))
            {
                var xmlreader = XmlReader.Create(strReader);
                bundleInfo = (BundleInfo)serializer.Deserialize(xmlreader);
            }
            return bundleInfo;
        }
    }
}
