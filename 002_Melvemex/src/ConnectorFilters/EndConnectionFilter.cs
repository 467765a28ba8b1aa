/*
 * Accepts a pair when the first connector is an End connector connected to the second, unless
 * ConnectorHelper.IsExcluded rejects the pair.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class EndConnectionFilter : IConnectionFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a, Connector b)
        {
            return a.ConnectorType == ConnectorType.End && a.IsConnectedTo(b) && !ConnectorHelper.IsExcluded(a, b);
        }
    }
}
