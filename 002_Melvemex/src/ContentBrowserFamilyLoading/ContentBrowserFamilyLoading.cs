// The content browser's family-loading helpers (ContentBrowserService uses them), written from that caller.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ContentBrowserFamilyLoading
{
    /// <summary>
    /// Reads the shared parameters, by GUID, with the names they carry: those of the project and
    /// those of a family file. A downloaded type catalog names its columns after the family's; where
    /// the project knows the same parameter under another name, the catalog header takes it.
    /// </summary>
    public interface ISharedParameterNameReader
    {
        /// <summary>The project's shared parameters: GUID to name.</summary>
        Dictionary<string, string> GetProjectSharedParameters(Document document);

        /// <summary>The family file's shared parameters: GUID to name.</summary>
        Dictionary<string, string> GetFamilySharedParameters(UIApplication uiApplication, string familyPath);
    }

    public class SharedParameterNameReader : ISharedParameterNameReader
    {
        public Dictionary<string, string> GetProjectSharedParameters(Document document)
        {
            var names = new Dictionary<string, string>();
            foreach (SharedParameterElement parameter in new FilteredElementCollector(document).OfClass(typeof(SharedParameterElement)).Cast<SharedParameterElement>())
            {
                names[parameter.GuidValue.ToString()] = parameter.Name;
            }
            return names;
        }

        /// <summary>Opens the family file on its own, reads its shared parameters and closes it unchanged.</summary>
        public Dictionary<string, string> GetFamilySharedParameters(UIApplication uiApplication, string familyPath)
        {
            var names = new Dictionary<string, string>();
            Document familyDocument = uiApplication.Application.OpenDocumentFile(familyPath);
            try
            {
                foreach (FamilyParameter parameter in familyDocument.FamilyManager.Parameters)
                {
                    if (parameter.IsShared)
                    {
                        names[parameter.GUID.ToString()] = parameter.Definition.Name;
                    }
                }
            }
            finally
            {
                familyDocument.Close(false);
            }
            return names;
        }
    }

    /// <summary>
    /// Load options of the content browser: a family already in the project is loaded again over it,
    /// with the downloaded parameter values, so that a missing type can be added.
    /// </summary>
    public class OverwriteFamilyLoadOptions : IFamilyLoadOptions
    {
        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            overwriteParameterValues = true;
            return true;
        }

        public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues)
        {
            source = FamilySource.Family;
            overwriteParameterValues = true;
            return true;
        }
    }
}
