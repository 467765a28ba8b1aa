// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.ApplicationServices.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        /// <summary>Factory for objects that belong to no document, such as profiles.</summary>
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();

        /// <summary>
        /// Revit files can't be read here: only a document saved in this process (Document.SaveAs) opens
        /// again, as the same document; any other file is refused.
        /// </summary>
        public Autodesk.Revit.DB.Document OpenDocumentFile(string modelPath)
        {
            Autodesk.Revit.DB.Document document = Autodesk.Revit.DB.Document.Saved(modelPath);
            if (document == null)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The Revit file '" + modelPath + "' can't be opened here.");
            }
            return document;
        }

        /// <summary>Family files can't be read here, so extracting their part atom is refused.</summary>
        public void ExtractPartAtomFromFamilyFile(string familyFilePath, string xmlFilePath)
        {
            throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family file '" + familyFilePath + "' can't be read here.");
        }

        public string VersionNumber { get; set; }
        public string VersionName { get; set; }
        public string VersionBuild { get; set; }
        public Autodesk.Revit.ApplicationServices.LanguageType Language { get; set; }

        /// <summary>The folder the family templates are in.</summary>
        public string FamilyTemplatePath { get; set; } = string.Empty;

        /// <summary>A new family document from the template file, with one type named after the template.</summary>
        public Autodesk.Revit.DB.Document NewFamilyDocument(string templateFileName)
        {
            if (!System.IO.File.Exists(templateFileName))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The family template '" + templateFileName + "' doesn't exist.");
            }
            string name = System.IO.Path.GetFileNameWithoutExtension(templateFileName);
            var document = new Autodesk.Revit.DB.Document { IsFamilyDocument = true, Application = this, Title = name, FamilyManager = new Autodesk.Revit.DB.FamilyManager(), OwnerFamily = new Autodesk.Revit.DB.Family { Name = name } };
            document.FamilyManager.NewType(name);
            return document;
        }

        /// <summary>The shortest curve length Revit accepts (feet); Revit's value unless set.</summary>
        public double ShortCurveTolerance { get; set; } = 0.00256026455729167;

        /// <summary>The path of the shared-parameter file the session uses.</summary>
        public string SharedParametersFilename { get; set; }

        /// <summary>The file named by SharedParametersFilename; null when none is set or it does not exist.</summary>
        public Autodesk.Revit.DB.DefinitionFile OpenSharedParameterFile() => ReadSharedParameterFile(SharedParametersFilename);

        /// <summary>
        /// Reads a shared-parameter file in Revit's shared-parameter text format
        /// (tab-separated GROUP lines: id, name; PARAM lines: guid, name, data type, data category, group id, ...):
        /// each PARAM becomes an ExternalDefinition in its group. Null when no file is set or it does not exist.
        /// </summary>
        internal static Autodesk.Revit.DB.DefinitionFile ReadSharedParameterFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                return null;
            }
            var file = new Autodesk.Revit.DB.DefinitionFile { Filename = path };
            var groups = new System.Collections.Generic.Dictionary<string, Autodesk.Revit.DB.DefinitionGroup>();
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string[] fields = line.Split('\t');
                if (fields.Length >= 3 && fields[0] == "GROUP")
                {
                    var group = new Autodesk.Revit.DB.DefinitionGroup { Name = fields[2] };
                    groups[fields[1]] = group;
                    file.Groups.Add(group);
                }
                else if (fields.Length >= 6 && fields[0] == "PARAM" && groups.TryGetValue(fields[5], out Autodesk.Revit.DB.DefinitionGroup owner))
                {
                    owner.Definitions.Add(new Autodesk.Revit.DB.ExternalDefinition { GUID = new System.Guid(fields[1]), Name = fields[2], ParameterType = fields[3] == "YESNO" ? Autodesk.Revit.DB.ParameterType.YesNo : fields[3] == "TEXT" ? Autodesk.Revit.DB.ParameterType.Text : fields[3] == "INTEGER" ? Autodesk.Revit.DB.ParameterType.Integer : Autodesk.Revit.DB.ParameterType.Invalid });
                }
            }
            return file;
        }

        /// <summary>The documents open in this session.</summary>
        public Autodesk.Revit.DB.DocumentSet Documents { get; } = new Autodesk.Revit.DB.DocumentSet();

        public event System.EventHandler<Autodesk.Revit.DB.Events.DocumentChangedEventArgs> DocumentChanged;

        public event System.EventHandler<Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs> ApplicationInitialized;
    }

    public class ControlledApplication
    {
        public string VersionNumber { get; set; }

        /// <summary>The path of the shared-parameter file the session uses.</summary>
        public string SharedParametersFilename { get; set; }

        /// <summary>The file named by SharedParametersFilename, read as Application.ReadSharedParameterFile reads it.</summary>
        public Autodesk.Revit.DB.DefinitionFile OpenSharedParameterFile() => Application.ReadSharedParameterFile(SharedParametersFilename);
        public string VersionName { get; set; }
        public string VersionBuild { get; set; }

        public event System.EventHandler<Autodesk.Revit.DB.Events.DocumentClosedEventArgs> DocumentClosed;
        public event System.EventHandler<Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs> DocumentSavedAs;

        /// <summary>Raised once Revit has finished starting; Revit raises it with the session's Application as sender.</summary>
        public event System.EventHandler<Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs> ApplicationInitialized;
    }

    /// <summary>The user interface languages of the host.</summary>
    public enum LanguageType
    {
        Unknown = -1,
        English_USA = 0,
        German = 1,
        Spanish = 2,
        French = 3,
        Italian = 4,
        Dutch = 5
    }
}
