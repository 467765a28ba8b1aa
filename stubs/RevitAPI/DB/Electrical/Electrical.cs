// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Electrical.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystem : Element
    {
    }
}
