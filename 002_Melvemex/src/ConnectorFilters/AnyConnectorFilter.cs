/*
 * Accepts every connector unconditionally, serving as the pass-through IConnectorFilter when no
 * restriction is wanted.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class AnyConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a)
        {
            return true;
        }
    }
}
