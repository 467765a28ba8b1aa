using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using BrarivoPlPlacer.Resources;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Utilities;

namespace BrarivoPlPlacer
{
    /// <summary>
    /// Makes the shared parameter file of the project's own parameters the application's file while
    /// it is in use, and puts the previous file back when disposed.
    /// </summary>
    public abstract class SharedParameterFileCreatorBase : IDisposable
    {
        private readonly Application application;
        private string previousFile;
        private string createdFile;

        protected SharedParameterFileCreatorBase(Application application)
        {
            this.application = application;
        }

        /// <summary>The content of the shared parameter file.</summary>
        public abstract string GetSharedParametersForFamilyProject();

        /// <summary>Writes the file and makes it the application's, unless that is done already.</summary>
        public void CreateSharedParameterFileIfNotExisting()
        {
            if (createdFile != null)
                return;
            createdFile = Path.GetTempFileName();
            File.WriteAllText(createdFile, GetSharedParametersForFamilyProject());
            previousFile = application.SharedParametersFilename;
            application.SharedParametersFilename = createdFile;
        }

        public void Dispose()
        {
            if (createdFile == null)
                return;
            application.SharedParametersFilename = previousFile;
            File.Delete(createdFile);
            createdFile = null;
        }
    }

    /// <summary>The shared parameters of the Brarivo project: the yes/no connection setting.</summary>
    public class FamilyParameterManager : SharedParameterFileCreatorBase
    {
        // The GUIDs are not in the tree: each is a placeholder carrying its number in the first field and zeros
        // elsewhere (visibly not a real one).
        private static readonly Guid BundleSettingGuid = new Guid(0x401, 0, 0, new byte[8]);

        public FamilyParameterManager(Document document) : this(document.Application) { }

        public FamilyParameterManager(Application application) : base(application) { }

        public override string GetSharedParametersForFamilyProject() =>
            "# This is a Revit shared parameter file.\r\n" +
            "*META\tVERSION\tMINVERSION\r\nMETA\t2\t1\r\n" +
            "*GROUP\tID\tNAME\r\nGROUP\t1\tBrarivo\r\n" +
            "*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE\r\n" +
            $"PARAM\t{BundleSettingGuid}\t{ConnectioSettingsConstants.BUNDLE_SETTING_NAME}\tYESNO\t\t1\t1\t\t1\r\n";
    }

    /// <summary>Binds parameters of the application's shared parameter file to categories of a project.</summary>
    public class ProjectParameterManager
    {
        private readonly Application application;

        public ProjectParameterManager(Application application)
        {
            this.application = application;
        }

        /// <summary>Binds the named shared parameter (by instance or by type); false when the file lacks it.</summary>
        public bool BindParamtersWithExternalDefinition(Document document, string parameterName, CategorySet categories, BuiltInParameterGroup group, bool isInstance, NewTransaction newTransaction)
        {
            Definition definition = application.OpenSharedParameterFile()?.Groups.SelectMany(g => g.Definitions).FirstOrDefault(d => d.Name == parameterName);
            if (definition == null)
                return false;
            Binding binding = isInstance ? (Binding)application.Create.NewInstanceBinding(categories) : application.Create.NewTypeBinding(categories);
            TransactionHelper.Execute(document, newTransaction, () =>
            {
                if (!document.ParameterBindings.ReInsert(definition, binding, group))
                    document.ParameterBindings.Insert(definition, binding, group);
            });
            return true;
        }
    }
}
