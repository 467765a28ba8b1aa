// Plain stand-in for the Revit API (Revit can't be had here): namespaces the add-in imports with
// `using` but takes no member from; each holds one type of that namespace so the import resolves.
namespace Autodesk.Revit.DB.Analysis
{
    public class AnalysisDisplayStyle : Element
    {
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : Element
    {
    }
}

namespace Autodesk.Revit.DB.Visual
{
    public class Asset
    {
    }
}
