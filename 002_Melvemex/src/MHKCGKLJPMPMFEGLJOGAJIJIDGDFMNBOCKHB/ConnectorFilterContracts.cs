namespace MHKCGKLJPMPMFEGLJOGAJIJIDGDFMNBOCKHB
{
using System.Collections.Generic;
using Autodesk.Revit.DB;

/// <summary>
/// Decides whether a single connector is wanted (same role as ConnectorFilters.IConnectorFilter).
/// </summary>
public interface CJDCHEKAFANHIADNDKMLIHJFKOPNGNKKJDAH
{
bool JIBBFJBIJMDNHBJNPKFPHDPKMKFGAHMLOHJB(Connector connector);
}

/// <summary>
/// Decides whether a neighbour connector (first) linked to an element's own connector (second) is
/// wanted (same role as ConnectorFilters.IConnectionFilter).
/// </summary>
public interface FAPOJKFHCHFEPKGHFEJAPFMMBMCOKMNAKKEE
{
bool DOLEHNHPBBAJELHIDMMKCBFEADGEBIHGMNME(Connector candidate, Connector own);
}

/// <summary>
/// Default connector filter: accepts every connector, like ConnectorFilters.AnyConnectorFilter.
/// </summary>
public class CNBMCCABJCBCEPJACCLEDLBMEIAFJIODMFNH : CJDCHEKAFANHIADNDKMLIHJFKOPNGNKKJDAH
{
public bool JIBBFJBIJMDNHBJNPKFPHDPKMKFGAHMLOHJB(Connector connector)
{
return true;
}
}

/// <summary>
/// Default connection filter: accepts every pair, like ConnectorFilters.AnyConnectionFilter.
/// </summary>
public class IODLMJKGLEGECABGMIFPKJFBFCJIAJMOKJDI : FAPOJKFHCHFEPKGHFEJAPFMMBMCOKMNAKKEE
{
public bool DOLEHNHPBBAJELHIDMMKCBFEADGEBIHGMNME(Connector candidate, Connector own)
{
return true;
}
}

/// <summary>
/// Element filter: which elements pass, and which ids restrict a selection.
/// </summary>
public interface JCJKCNPANJDFPPMMFLHOHEFHCMMDBLFIGOHI
{
bool FJIPJNCEBGBMBPGNAOOLLMHNKNLFAEMJKPPP(Element element);

IEnumerable<ElementId> IMMIGMOOIKLKDDPIICDDNNICNNJCFFOEMCOG();
}
}
