using Autodesk.Revit.DB;

namespace BrarivoPlPlacer
{
    /// <summary>
    /// Connector lookups on MEP elements (pipes, ducts, MEP family instances) used by Fittings.
    /// </summary>
    internal static class MepModelStructureTools
    {
        /// <summary>
        /// The element's connector whose origin is closest to <paramref name="point"/>, connected or
        /// not; null when the element has no connectors.
        /// </summary>
        public static Connector GetNearestConnector(Element element, XYZ point)
        {
            ConnectorManager manager = ConnectorTools.ConnectorUtils.GetConnectorManager(element);
            if (manager == null || manager.Connectors == null)
            {
                return null;
            }

            Connector nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (Connector connector in manager.Connectors)
            {
                double distance = connector.Origin.DistanceTo(point);
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearest = connector;
                }
            }
            return nearest;
        }
    }
}
