namespace ConnectorTools
{
using System.Collections.Generic;
using Autodesk.Revit.DB;

/// <summary>
/// Decides whether a single connector is wanted (same role as ConnectorFilters.IConnectorFilter).
/// </summary>
public interface IConnectorCondition
{
bool Matches(Connector connector);
}

/// <summary>
/// Decides whether a neighbour connector (first) linked to an element's own connector (second) is
/// wanted (same role as ConnectorFilters.IConnectionFilter).
/// </summary>
public interface IConnectionCondition
{
bool Matches(Connector candidate, Connector own);
}

/// <summary>
/// Default connector filter: accepts every connector, like ConnectorFilters.AnyConnectorFilter.
/// </summary>
public class AnyConnectorCondition : IConnectorCondition
{
public bool Matches(Connector connector)
{
return true;
}
}

/// <summary>
/// Default connection filter: accepts every pair, like ConnectorFilters.AnyConnectionFilter.
/// </summary>
public class AnyConnectionCondition : IConnectionCondition
{
public bool Matches(Connector candidate, Connector own)
{
return true;
}
}

/// <summary>
/// Element filter: which elements pass, and which ids restrict a selection.
/// </summary>
public interface IElementFilter
{
bool Matches(Element element);

IEnumerable<ElementId> GetRestrictingIds();
}
}
