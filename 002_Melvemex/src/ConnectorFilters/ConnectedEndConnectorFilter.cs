/*
 * Matches connected connectors of End type; Matches is implemented explicitly, so callers reach it
 * only through IConnectorFilter.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class ConnectedEndConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IConnectorFilter.Matches(Connector a)
        {
            return a.ConnectorType == ConnectorType.End && a.IsConnected;
        }
    }
}
