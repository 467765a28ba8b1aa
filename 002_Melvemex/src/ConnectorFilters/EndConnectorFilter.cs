/*
 * Matches connectors of End type regardless of whether they are connected to anything.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class EndConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a)
        {
            return a.ConnectorType == ConnectorType.End;
        }
    }
}
