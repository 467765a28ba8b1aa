using Autodesk.Revit.DB;

namespace ConnectorFilters
{
    /// <summary>
    /// Decides whether the link from connector a to connector b is wanted.
    /// </summary>
    public interface IConnectionFilter
    {
        bool Matches(Connector a, Connector b);
    }
}
