/*
 * Accepts every connector pair unconditionally, for callers of IConnectionFilter that need no
 * restriction.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class AnyConnectionFilter : IConnectionFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a, Connector b)
        {
            return true;
        }
    }
}
