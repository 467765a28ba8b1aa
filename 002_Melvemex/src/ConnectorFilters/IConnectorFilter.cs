using Autodesk.Revit.DB;

namespace ConnectorFilters
{
    /// <summary>
    /// Decides whether a single connector is wanted.
    /// </summary>
    public interface IConnectorFilter
    {
        bool Matches(Connector a);
    }
}
