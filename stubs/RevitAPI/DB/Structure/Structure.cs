// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Structure.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural = 0
    }
}
