/*
 * Declares repository configuration from a single XML element.
 */
using System.Xml;

namespace Melvemex.PlPlacer.Logging.Repository
{
    public interface IXmlRepositoryConfigurator
    {
        void Configure(XmlElement element);
    }
}
