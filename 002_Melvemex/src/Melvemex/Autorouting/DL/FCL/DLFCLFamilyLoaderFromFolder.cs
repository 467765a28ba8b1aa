/*
 * Answers Revit's family load callbacks when loading from a template folder: an already loaded
 * family aborts the load with an exception, while a shared nested family is logged and then taken
 * from the incoming file.
 */
namespace Melvemex.Autorouting.DL.FCL
{
    using Autodesk.Revit.DB;

    public class DLFCLFamilyLoaderFromFolder : IFamilyLoadOptions
    {
        private readonly string templatesFolderPath;
        private readonly string filePath;
        public DLFCLFamilyLoaderFromFolder(string templatesFolderPath, string filePath)
        {
            ArgumentGuards.Guard.NotNullOrEmpty(templatesFolderPath, nameof(templatesFolderPath));
            ArgumentGuards.Guard.NotNullOrEmpty(filePath, nameof(filePath));
            this.templatesFolderPath = templatesFolderPath;
            this.filePath = filePath;
        }
        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            // Throwing ends the load instead of returning a decision, so overwriteParameterValues
            // is never assigned, which compiles because no return is reached.
            throw new System.Exception(string.Format("Кампэнент {0} в папке {1} не загружен", this.templatesFolderPath, this.filePath));
        }

        public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source,
        out bool overwriteParameterValues)
        {
            var message = "Не загружен {0} {1} в папке {2}";
            Melvemex.Core.Runtime.Log.Error("loadingFamilyError".LanguageString(), string.Format(message, sharedFamily?.Name ?? "UNDEFINED", this.templatesFolderPath, this.filePath));
            // Returning true keeps loading, with the shared family taken from the file being
            // loaded, and false keeps parameter values already in the project.
            source = FamilySource.Family;
            overwriteParameterValues = false;
            return true;
        }
    }
}
