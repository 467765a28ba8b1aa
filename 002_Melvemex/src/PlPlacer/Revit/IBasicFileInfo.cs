using Autodesk.Revit.DB;

namespace PlPlacer.Revit
{
    /// <summary>
    /// Per-Revit-version formatter of a family file's basic info, loaded through PlatformClassLoader;
    /// ApplicationExtensions.GetFamilyTypeNames keeps only the digits of the text to read the saved-in version.
    /// </summary>
    public interface IBasicFileInfo
    {
        string Format(BasicFileInfo info);
    }
}
