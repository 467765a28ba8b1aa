using System.Collections.Generic;
using Autodesk.Revit.DB;
using ConnectorTools;

namespace PlPlacer
{
    /// <summary>
    /// Connectors of one element, filtered by connector type (AccumulationAbsoluteSystem asks for a
    /// pipe's end connectors); the lookup is ConnectorUtils.GetConnectors over the element's id.
    /// </summary>
    public sealed class ConnectorHelper
    {
        public static ConnectorHelper Instance { get; } = new ConnectorHelper();

        private ConnectorHelper()
        {
        }

        public List<Connector> GetConnectors(Element element, HashSet<ConnectorType> connectorTypes)
        {
            return ConnectorUtils.GetConnectors(new[] { element.Id }, element.Document, connectorTypes);
        }
    }
}
