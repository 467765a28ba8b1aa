/*
 * Base class for handlers that obtain the Revit family for a family definition. It holds the
 * document, a test flag and four data-access helpers, which the constructor sets once and
 * subclasses then only read. Subclasses implement the abstract create method and build on the
 * protected helpers. One helper finds an existing family and records in a caller-owned dictionary
 * whether it was found; another creates a family document from a template; another makes a named
 * family type current, creating or renaming one when needed; two write parameter values. Document
 * edits run inside TLOMelvemexPlacerAddInApplication.Wrap together with a failure message for that
 * step.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;

using StringLanguage = Melvemex.Revit.PlacerPlugin.TLOMelvemexPlacerLanguageFileResource;

namespace Melvemex.Revit.PlacerPlugin.TL.TLOPlacer
{
    internal abstract class TLOFamilyLoadingHandlerWrap
    {
        private Document m_setCurrentRevitDocument;

        /// <summary>
        /// Stored for subclasses through GetIsTestAndDevelopmentCode; no code in this class reads
        /// it.
        /// </summary>
        private bool m_isTestAndDevelopmentCode;

        /// <summary>
        /// The helper fields have private setters and protected getters, so after construction
        /// subclasses can read them but cannot replace them.
        /// </summary>
        private PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess m_setTemplateAccess;

        private PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess m_setFamilyAccess;

        private PlacerOptimizedDataAccess.TLOOptimizedVersionChecking m_setVersionChecking;

        private PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer m_setParameterNameAnalyzer;

        /// <summary>
        /// The dictionary is shared across calls and is filled by GetOrCreateFamily, mapping each
        /// family name to whether an existing family was found for it.
        /// </summary>
        public abstract Autodesk.Revit.DB.Family CreateNewFamilyForBaseFamily(
            TLOFamilyDefinition familyDefinition,
            TLOFamilyContentBase familyContent,
            Dictionary<string, bool> baseFamiliesDuplicated);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Document GetCurrentRevitDocument()
        {
            return this.m_setCurrentRevitDocument;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetCurrentRevitDocument(Document currentRevitDocument)
        {
            this.m_setCurrentRevitDocument = currentRevitDocument;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool GetIsTestAndDevelopmentCode()
        {
            return this.m_isTestAndDevelopmentCode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess GetTemplateAccess()
        {
            return this.m_setTemplateAccess;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetTemplateAccess(
            PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess templateAccess)
        {
            this.m_setTemplateAccess = templateAccess;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess GetFamilyAccess()
        {
            return this.m_setFamilyAccess;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetFamilyAccess(
            PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess)
        {
            this.m_setFamilyAccess = familyAccess;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected PlacerOptimizedDataAccess.TLOOptimizedVersionChecking GetVersionChecking()
        {
            return this.m_setVersionChecking;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetVersionChecking(
            PlacerOptimizedDataAccess.TLOOptimizedVersionChecking versionChecking)
        {
            this.m_setVersionChecking = versionChecking;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer GetParameterNameAnalyzer()
        {
            return this.m_setParameterNameAnalyzer;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetParameterNameAnalyzer(
            PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer parameterNameAnalyzer)
        {
            this.m_setParameterNameAnalyzer = parameterNameAnalyzer;
        }

        /// <summary>
        /// Every helper is contract-checked before any is stored, so each check runs while all four
        /// helper fields are still unset; the document is stored without such a check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected TLOFamilyLoadingHandlerWrap(
            Document currentRevitDocument,
            bool isTestAndDevelopmentCode,
            PlacerOptimizedDataAccess.TLOOptimizedTemplateAccess templateAccess,
            PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess,
            PlacerOptimizedDataAccess.TLOOptimizedVersionChecking versionChecking,
            PlacerOptimizedDataAccess.TLOOptimizedParameterNameAnalyzer parameterNameAnalyzer)
        {
            this.m_isTestAndDevelopmentCode = false;
            this.SetCurrentRevitDocument(currentRevitDocument);
            this.m_isTestAndDevelopmentCode = isTestAndDevelopmentCode;

            TLOPlacerContract.IsNotNull(templateAccess, nameof(templateAccess));
            TLOPlacerContract.IsNotNull(familyAccess, nameof(familyAccess));
            TLOPlacerContract.IsNotNull(versionChecking, nameof(versionChecking));
            TLOPlacerContract.IsNotNull(parameterNameAnalyzer, nameof(parameterNameAnalyzer));

            this.SetTemplateAccess(templateAccess);
            this.SetFamilyAccess(familyAccess);
            this.SetVersionChecking(versionChecking);
            this.SetParameterNameAnalyzer(parameterNameAnalyzer);
        }

        /// <summary>
        /// Tries the version-checking lookup first and falls back to the family-access lookup for
        /// the same name only when the first finds nothing; the fallback result is returned as is,
        /// so it may be null. Example: the version lookup misses family X, so X is stored as false;
        /// a later call where it hits leaves X at false, since true is only written for names not
        /// yet present.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Autodesk.Revit.DB.Family GetOrCreateFamily(
            TLOFamilyDefinition familyDefinition,
            Dictionary<string, bool> baseFamiliesDuplicated)
        {
            string familyName = familyDefinition.FamilyName;

            Autodesk.Revit.DB.Family revitFamily = this.GetVersionChecking().
                FindFamilyByFamilyName(familyName);

            if (revitFamily is null)
            {
                revitFamily = this.GetFamilyAccess().
                    FindFamilyByFamilyName(familyName);

                // A miss always writes false, replacing any earlier value for this name.
                baseFamiliesDuplicated[familyName] = false;
            }
            else if (baseFamiliesDuplicated.TryGetValue(
                familyName,
                out bool duplicatedValue) is false)
            {
                baseFamiliesDuplicated[familyName] = true;
            }

            return revitFamily;
        }

        /// <summary>
        /// Overload for a symbol in the project document: the name analysis runs first, then the
        /// update runs under Wrap against the handler's document rather than a family document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateFamilySymbolParameters(
            Autodesk.Revit.DB.FamilySymbol familySymbol,
            TLOFamilyDefinition familyDefinition,
            TLOParametersContent parametersContent)
        {
            this.GetParameterNameAnalyzer().AnalyzeFamilyName(familyDefinition.FamilyName);

            TLORevitParameterManager revitParameterManager =
                new TLORevitParameterManager(this.GetFamilyAccess());

            TLOMelvemexPlacerAddInApplication.Wrap(
                this.GetCurrentRevitDocument(),
                StringLanguage.FailedToUpdateParametersOfAFamilyInstance,
                delegate ()
                {
                    revitParameterManager.UpdateFamilySymbolParameters(
                        familySymbol, familyDefinition.Parameters, parametersContent);
                });
        }

        /// <summary>
        /// Overload for an open family document: the update runs under Wrap against that family
        /// document, with the requested family type made current first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateFamilySymbolParameters(
            Autodesk.Revit.DB.Document familyDocument,
            Autodesk.Revit.DB.FamilyType familyType,
            TLOFamilyDefinition familyDefinition,
            TLOParametersContent parametersContent)
        {
            this.GetParameterNameAnalyzer().AnalyzeFamilyName(familyDefinition.FamilyName);

            TLORevitParameterManager revitParameterManager =
                new TLORevitParameterManager(this.GetFamilyAccess());

            TLOMelvemexPlacerAddInApplication.Wrap(
                familyDocument,
                StringLanguage.FailedToUpdateParametersOfAFamilyInstance,
                delegate ()
                {
                    // FamilyManager value edits in a family document apply to its current type, so
                    // the type is switched before the parameter manager is called.
                    familyDocument.FamilyManager.CurrentType = familyType;

                    revitParameterManager.UpdateFamilySymbolParameters(
                        familyDocument, familyDefinition.Parameters, parametersContent);
                });
        }

        /// <summary>
        /// The case-insensitive lookup runs before Wrap; if a type with that name already exists,
        /// it is simply made current and nothing else changes. Otherwise the code prefers reusing a
        /// default-named type, then removes all remaining default-named types. Example: with types
        /// "&lt;NOT SET&gt;" and "A", current "A" and requested "B", the current type is not
        /// default, so "&lt;NOT SET&gt;" becomes current and is renamed to "B"; no default types
        /// remain to delete, and "B" is made current.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetCurrentTypeAndRenameLikeInBranch(
            Document familyDocument,
            string typeName)
        {
            FamilyManager familyManager = familyDocument.FamilyManager;

            Autodesk.Revit.DB.FamilyType familyTypeCorrect = familyManager.Types.Cast<Autodesk.Revit.DB.FamilyType>().
                 FirstOrDefault(item => string.Equals(item.Name, typeName, System.StringComparison.OrdinalIgnoreCase));

            TLOMelvemexPlacerAddInApplication.Wrap(
                familyDocument,
                StringLanguage.FailedToChangeTheFamilyTypeName,
                delegate ()
                {
                    if (familyTypeCorrect is null)
                    {
                        // Switch to a default-named type if one exists; if none does, the ?? keeps
                        // the current type.
                        if (IsFamilyTypeNameDefault(familyManager.CurrentType) is false)
                        {
                            familyManager.CurrentType = familyManager.Types.Cast<Autodesk.Revit.DB.FamilyType>().
                                FirstOrDefault(item => IsFamilyTypeNameDefault(item)) ??
                                    familyManager.CurrentType;
                        }

                        // Renaming reuses the default type; a non-default current type is left as
                        // it is and a new type is added instead.
                        if (IsFamilyTypeNameDefault(familyManager.CurrentType))
                        {
                            familyManager.RenameCurrentType(typeName);
                        }
                        else
                        {
                            familyManager.CurrentType = familyManager.NewType(typeName);
                        }

                        familyDocument.Regenerate();

                        // https://stackoverflow.com/questions/1624011/linq-orderby-trying-to-avoid-tolist-for-enumeration
                        // Depending on when you are going to evaluate the query you may need to call .ToList()
                        // after the .Where part to avoid multiple enumeration of an already mutated collection:
                        foreach (Autodesk.Revit.DB.FamilyType familyTypeDefault in
                            familyManager.Types.Cast<Autodesk.Revit.DB.FamilyType>().
                                Where(item => IsFamilyTypeNameDefault(item)).ToList())
                        {
                            // DeleteCurrentType removes only the current type, so each default
                            // type is made current before it is deleted.
                            familyManager.CurrentType = familyTypeDefault;

                            familyManager.DeleteCurrentType();
                        }

                        // Single throws unless exactly one type matches; no type had this name
                        // before, so the match is the type just renamed or created.
                        familyTypeCorrect = familyManager.Types.Cast<Autodesk.Revit.DB.FamilyType>().
                            Single(item => string.Equals(item.Name, typeName, System.StringComparison.OrdinalIgnoreCase));
                    }

                    // Reached on both paths, so the found or newly made type becomes current.
                    familyManager.CurrentType = familyTypeCorrect;
                });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsFamilyTypeNameDefault(
            Autodesk.Revit.DB.FamilyType familyType)
        {
            return string.IsNullOrWhiteSpace(familyType.Name) ||
                string.Equals(familyType.Name, "<NOT SET>", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Asks the template helper for a new family document chosen by the definition's base
        /// family name, module name and version checksum, then contract-checks that a document came
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Document CreateDocumentNewFromTemplate(
            TLOFamilyDefinition familyDefinition)
        {
            Document familyDocument =
                this.GetTemplateAccess().CreateFamilyDocumentByTemplate(
                    familyDefinition.BaseFamilyName,
                    familyDefinition.EmcsModuleName,
                    familyDefinition.VersionIdentification.Checksum);

            TLOPlacerContract.IsNotNull(familyDocument, nameof(familyDocument));

            return familyDocument;
        }
    }
}
