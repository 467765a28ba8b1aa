// Plain stand-in for the Revit API (Revit can't be had here): callback interfaces for family
// loading and for duplicate type names when copying.
namespace Autodesk.Revit.DB
{
    public enum FamilySource
    {
        Family = 0
    }

    public interface IFamilyLoadOptions
    {
        bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues);
        bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues);
    }

    public enum DuplicateTypeAction
    {
        UseDestinationTypes = 0
    }

    public class DuplicateTypeNamesHandlerArgs
    {
    }

    public interface IDuplicateTypeNamesHandler
    {
        DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args);
    }
}
