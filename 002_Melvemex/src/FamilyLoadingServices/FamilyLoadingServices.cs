using Autodesk.Revit.DB;
using System.Collections.Generic;
using Melvemex.Autorouting.TL;

namespace FamilyLoadingServices
{
    /// <summary>
    /// The services a family loader (PlPlacer.FamilyLoading.RevitFamilyLoader, FamilyLoaderBase) is built with,
    /// under the names the command setup and the autorouting placer give them; RevitFamilyLoader names them
    /// IFamilyTemplateProvider, IUnitConverter, IFamilyGeometryBuilder, IFamilyLoadMonitor and IFamilyLoader.
    /// </summary>
    public interface IFamilyTemplateLocator
    {
        /// <summary>The family template file a new family document for the definition is made from.</summary>
        string GetTemplateFile(TLOFamilyDefinition familyDefinition);
    }

    /// <summary>Gives the files a family's content is written to (lookup tables, the saved family file).</summary>
    public interface IFamilyFileProvider : LookupTableStorage.IFileProvider
    {
    }

    /// <summary>Adds the content to a new family document and finds the types of a loaded family.</summary>
    public interface IFamilyContentBuilder
    {
        void AddContent(string familyName, Document familyDocument);

        /// <summary>The type of the family with the given name, or null.</summary>
        FamilySymbol FindSymbol(Family family, string symbolName);

        /// <summary>The type of a loaded fitting family the routing preferences name.</summary>
        FamilySymbol FindDefaultSymbol(Family family);
    }

    /// <summary>Hears of each family while it is loaded or created.</summary>
    public interface IFamilyLoadListener
    {
        void ReportLoading(string familyName);

        void ReportCreating(string familyName);
    }

    /// <summary>Loads a family definition with its content into a project document.</summary>
    public interface IFamilyDefinitionLoader
    {
        Family LoadFamily(Document document, TLOFamilyDefinition familyDefinition, TLOFamilyContentBase familyContent, Dictionary<string, bool> processedFamilies);

        Family ReloadFamily(Document document, TLOFamilyDefinition familyDefinition, TLOFamilyContentBase familyContent);

        Family LoadFamily(Document document, TLOFamilyContentBase familyContent, Dictionary<string, bool> processedFamilies);
    }
}
