using System.Collections.Generic;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;

namespace Melvemex.Revit.PlacerPlugin.TL.TLOPlacer
{
    /// <summary>
    /// Loads the family of a fitting content: the family already in the project, else a new family
    /// from the base family's template with one type named after the family and the content's
    /// parameter values, loaded into the project.
    /// </summary>
    internal class TLOFittingFamilyLoadingHandler : TLOFamilyLoadingHandlerWrap
    {
        public TLOFittingFamilyLoadingHandler(
            Document currentRevitDocument,
            bool isTestAndDevelopmentCode,
            PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess templateAccess,
            PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess,
            PlacerOptimizedDataAccess.TLOOptimizedVersionChecking versionChecking,
            PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer parameterNameAnalyzer)
            : base(currentRevitDocument, isTestAndDevelopmentCode, templateAccess, familyAccess, versionChecking, parameterNameAnalyzer)
        {
        }

        public override Family CreateNewFamilyForBaseFamily(
            TLOFamilyDefinition familyDefinition,
            TLOFamilyContentBase familyContent,
            Dictionary<string, bool> baseFamiliesDuplicated)
        {
            return this.GetOrCreateFamily(familyDefinition, baseFamiliesDuplicated) ??
                this.LoadNewFamily(familyDefinition, new[] { new TLOTypeContent(familyDefinition.FamilyName, ((TLOFittingFamilyContentBase)familyContent).ParametersContent) });
        }

        /// <summary>
        /// A new family document from the template, one type per type content with its values,
        /// loaded into the project document and closed.
        /// </summary>
        protected Family LoadNewFamily(TLOFamilyDefinition familyDefinition, IEnumerable<TLOTypeContent> typeContents)
        {
            Document familyDocument = this.CreateDocumentNewFromTemplate(familyDefinition);
            try
            {
                foreach (TLOTypeContent typeContent in typeContents)
                {
                    this.SetCurrentTypeAndRenameLikeInBranch(familyDocument, typeContent.TypeName);
                    this.UpdateFamilySymbolParameters(familyDocument, familyDocument.FamilyManager.CurrentType, familyDefinition, typeContent.Content);
                }

                // The loaded family takes its name from the file the family document is saved as.
                familyDocument.SaveAs(
                    System.IO.Path.Combine(System.IO.Path.GetTempPath(), familyDefinition.FamilyName + ".rfa"),
                    new SaveAsOptions { OverwriteExistingFile = true });
                return familyDocument.LoadFamily(this.GetCurrentRevitDocument(), null);
            }
            finally
            {
                familyDocument.Close(false);
            }
        }
    }

    /// <summary>A composite fitting's family is loaded as a fitting's.</summary>
    internal class TLOCompositeFittingFamilyLoadingHandler : TLOFittingFamilyLoadingHandler
    {
        public TLOCompositeFittingFamilyLoadingHandler(
            Document currentRevitDocument,
            bool isTestAndDevelopmentCode,
            PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess templateAccess,
            PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess,
            PlacerOptimizedDataAccess.TLOOptimizedVersionChecking versionChecking,
            PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer parameterNameAnalyzer)
            : base(currentRevitDocument, isTestAndDevelopmentCode, templateAccess, familyAccess, versionChecking, parameterNameAnalyzer)
        {
        }
    }

    /// <summary>A type-based family gets one type per type content.</summary>
    internal class TLOTypeBasedFamilyLoadingHandler : TLOFittingFamilyLoadingHandler
    {
        public TLOTypeBasedFamilyLoadingHandler(
            Document currentRevitDocument,
            bool isTestAndDevelopmentCode,
            PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess templateAccess,
            PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess,
            PlacerOptimizedDataAccess.TLOOptimizedVersionChecking versionChecking,
            PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer parameterNameAnalyzer)
            : base(currentRevitDocument, isTestAndDevelopmentCode, templateAccess, familyAccess, versionChecking, parameterNameAnalyzer)
        {
        }

        public override Family CreateNewFamilyForBaseFamily(
            TLOFamilyDefinition familyDefinition,
            TLOFamilyContentBase familyContent,
            Dictionary<string, bool> baseFamiliesDuplicated)
        {
            return this.GetOrCreateFamily(familyDefinition, baseFamiliesDuplicated) ??
                this.LoadNewFamily(familyDefinition, ((TLOTypeBasedFamilyContent)familyContent).TypeContent);
        }
    }
}
