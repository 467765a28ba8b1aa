// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.BasicFileInfo.
namespace Autodesk.Revit.DB
{
    public class BasicFileInfo
    {
        /// <summary>Revit files can't be read here, so extracting their file info is refused.</summary>
        public static BasicFileInfo Extract(string file)
        {
            throw new Autodesk.Revit.Exceptions.InvalidOperationException("The Revit file '" + file + "' can't be read here.");
        }
    }
}
