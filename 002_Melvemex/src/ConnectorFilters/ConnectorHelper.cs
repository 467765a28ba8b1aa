using Autodesk.Revit.DB;

namespace ConnectorFilters
{
    public static class ConnectorHelper
    {
        /// <summary>
        /// A pair is excluded when both connectors sit on the same element: a link inside one
        /// element is not a connection to a neighbour. Connectors without an owner are never
        /// excluded.
        /// </summary>
        public static bool IsExcluded(Connector a, Connector b)
        {
            return ConnectorTools.ConnectorUtils.HaveSameOwner(a, b);
        }
    }
}
