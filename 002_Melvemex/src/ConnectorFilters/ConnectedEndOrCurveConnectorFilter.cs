/*
 * Matches connected connectors whose type is Curve or End; the explicit implementation means
 * Matches is callable only via IConnectorFilter.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class ConnectedEndOrCurveConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IConnectorFilter.Matches(Connector a)
        {
            return (a.ConnectorType == ConnectorType.Curve || a.ConnectorType == ConnectorType.End) && a.IsConnected;
        }
    }
}
