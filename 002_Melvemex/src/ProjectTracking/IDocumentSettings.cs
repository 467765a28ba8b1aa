using System.Collections.Generic;

namespace ProjectTracking
{
    public interface IDocumentSettings
    {
        /// <summary>
        /// The out flag reports whether the settings were modified while they were read.
        /// </summary>
        Dictionary<string, string> ReadSettings(Autodesk.Revit.DB.Document doc, out bool modified);
        string GetDocumentKey(Autodesk.Revit.DB.Document doc);
    }
}
