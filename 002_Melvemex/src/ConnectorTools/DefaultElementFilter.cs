namespace ConnectorTools
{
#region Namespaces
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using Autodesk.Revit.DB;
#endregion

/// <summary>
/// Accepts every element and supplies no ids, so using it leaves a selection unrestricted.
/// </summary>
public class DefaultElementFilter : IElementFilter
{
[MethodImplAttribute(MethodImplOptions.NoInlining)]
public virtual bool Matches(Element element)
{
return true;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public virtual IEnumerable<ElementId> GetRestrictingIds()
{
// An empty sequence rather than null, so callers can enumerate it without a check.
return Enumerable.Empty<ElementId>();
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public DefaultElementFilter()
{
}
}
}
