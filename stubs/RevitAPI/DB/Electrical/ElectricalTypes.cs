// Plain stand-in for the Revit API (Revit can't be had here): electrical types the add-in tests for.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystemType : ElementType
    {
    }

    public class CableTrayType : MEPCurveType
    {
    }
}
