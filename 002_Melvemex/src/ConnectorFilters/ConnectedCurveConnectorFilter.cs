/*
 * Matches only connectors that are connected and of Curve type, rejecting End connectors and
 * unconnected ones.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class ConnectedCurveConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a)
        {
            return a.IsConnected && a.ConnectorType == ConnectorType.Curve;
        }
    }
}
