using Autodesk.Revit.DB;

namespace ConnectorUtilities
{
    public static class ConnectorLookup
    {
        /// <summary>
        /// The connector joined to <paramref name="connector"/> whose type is
        /// <paramref name="connectorType"/>; with <paramref name="otherOwnerOnly"/> a connector of the
        /// same element is skipped. Null when there is none.
        /// </summary>
        public static Connector GetConnectedConnector(Connector connector, ConnectorType connectorType, bool otherOwnerOnly)
        {
            if (connector == null || !connector.IsConnected)
            {
                return null;
            }
            foreach (Connector other in connector.AllRefs)
            {
                if (other.ConnectorType == connectorType && (!otherOwnerOnly || other.Owner.Id != connector.Owner.Id))
                {
                    return other;
                }
            }
            return null;
        }
    }
}
