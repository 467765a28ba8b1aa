using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace NodeConnections
{
    /// <summary>
    /// Frees the place of a node where elements are joined directly (no element to replace): the
    /// joins at the node's locations are cut, so the fittings of the solution can take them.
    /// </summary>
    public class ConnectionBuilder : IConnectionBuilder
    {
        private readonly Document document;

        public ConnectionBuilder(Document document)
        {
            this.document = document ?? throw new System.ArgumentNullException(nameof(document));
        }

        /// <summary>Joins the nearest two ends of the curves; returns the ids of the joined curves, empty when no ends meet.</summary>
        public List<ElementId> ConnectCurves(MEPCurve device1, MEPCurve device2)
        {
            foreach (Connector first in device1.ConnectorManager.Connectors)
            {
                foreach (Connector second in device2.ConnectorManager.Connectors)
                {
                    if (!first.IsConnected && !second.IsConnected && first.Origin.IsAlmostEqualTo(second.Origin))
                    {
                        TransactionHelpers.NamedTransaction.Wrap(document, HiddenStrings.Placeholder.Key("ConnectionBuilder.ConnectCurves"), () => first.ConnectTo(second));
                        return new List<ElementId> { device1.Id, device2.Id };
                    }
                }
            }
            return new List<ElementId>();
        }

        public void PlaceNode(DTONode node)
        {
            TransactionHelpers.NamedTransaction.Wrap(document, HiddenStrings.Placeholder.Key("ConnectionBuilder.PlaceNode"), () =>
            {
                foreach (DTONodeLocation location in node.NodeLocation)
                {
                    Element owner = document.GetElement(new ElementId(location.OwnerElementId));
                    Connector connector = owner == null ? null : RevitModelTools.ElementHelpers.GetConnectorAt(owner, BrarivoPlPlacer.GeometryConverter.ToXyz(location.Origin));
                    if (connector == null)
                    {
                        continue;
                    }
                    foreach (Connector other in new List<Connector>(System.Linq.Enumerable.Cast<Connector>(connector.AllRefs)))
                    {
                        connector.DisconnectFrom(other);
                    }
                }
            });
        }
    }
}
