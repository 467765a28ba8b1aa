// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.Creation.
namespace Autodesk.Revit.Creation
{
    public class FamilyItemFactory
    {
    }
}
