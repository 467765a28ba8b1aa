namespace MHKCGKLJPMPMFEGLJOGAJIJIDGDFMNBOCKHB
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
public class DefaultElementFilter : JCJKCNPANJDFPPMMFLHOHEFHCMMDBLFIGOHI
{
[MethodImplAttribute(MethodImplOptions.NoInlining)]
public virtual bool FJIPJNCEBGBMBPGNAOOLLMHNKNLFAEMJKPPP(Element element)
{
return true;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public virtual IEnumerable<ElementId> IMMIGMOOIKLKDDPIICDDNNICNNJCFFOEMCOG()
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
