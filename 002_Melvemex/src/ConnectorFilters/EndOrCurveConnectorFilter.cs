/*
 * Matches connectors of Curve or End type, connected or not; Matches is reachable only through the
 * IConnectorFilter interface.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class EndOrCurveConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IConnectorFilter.Matches(Connector a)
        {
            return a.ConnectorType == ConnectorType.Curve || a.ConnectorType == ConnectorType.End;
        }
    }
}
