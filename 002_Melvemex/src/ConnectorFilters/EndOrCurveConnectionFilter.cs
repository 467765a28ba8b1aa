/*
 * Accepts a pair when the first connector, of Curve or End type, is connected to the second and
 * ConnectorHelper.IsExcluded does not reject that pair.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class EndOrCurveConnectionFilter : IConnectionFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a, Connector b)
        {
            if (a.ConnectorType == ConnectorType.Curve || a.ConnectorType == ConnectorType.End)
            {
                if (a.IsConnectedTo(b))
                {
                    return !ConnectorHelper.IsExcluded(a, b);
                }
            }
            return false;
        }
    }
}
