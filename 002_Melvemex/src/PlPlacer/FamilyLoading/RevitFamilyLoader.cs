using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using Melvemex.General;
using PlPlacer.Infrastructure;
using PlPlacer.RevitSupport;
using PlPlacer.Services;
using IFamilyLoader = FamilyLoadingServices.IFamilyDefinitionLoader;
using IFamilyTemplateProvider = FamilyLoadingServices.IFamilyTemplateLocator;
using IUnitConverter = FamilyLoadingServices.IFamilyFileProvider;
using IFamilyGeometryBuilder = FamilyLoadingServices.IFamilyContentBuilder;
using IFamilyLoadMonitor = FamilyLoadingServices.IFamilyLoadListener;

namespace PlPlacer.FamilyLoading
{
    /// <summary>
    /// Entry point for loading family definitions into a project document; each call builds a fresh
    /// loader from the factory, so no per-document state is kept here between calls.
    /// </summary>
    public class RevitFamilyLoader : IFamilyLoader
    {
        private readonly IFamilyTemplateProvider familyTemplateProvider;
        private readonly IUnitConverter unitConverter;
        private readonly IFamilyGeometryBuilder familyGeometryBuilder;
        private readonly IFamilyLoadMonitor familyLoadMonitor;

        /// <summary>
        /// All four collaborators are required and are handed on unchanged to every loader this
        /// class creates; a null one fails here rather than deep inside a load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public RevitFamilyLoader( IFamilyTemplateProvider templateProvider, IUnitConverter converter, IFamilyGeometryBuilder geometryBuilder, IFamilyLoadMonitor loadMonitor)
        {   
            AssemblyResolver.EnsureRegistered(); 
            Guard.ArgumentNotNull(templateProvider, ResourceStrings.Get(225004));
            Guard.ArgumentNotNull(converter, ResourceStrings.Get(223830));
            Guard.ArgumentNotNull(geometryBuilder, ResourceStrings.Get(225040));
            Guard.ArgumentNotNull(loadMonitor, ResourceStrings.Get(225094));
            familyTemplateProvider = templateProvider;
            unitConverter = converter;
            familyGeometryBuilder = geometryBuilder;
            familyLoadMonitor = loadMonitor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]public Family LoadFamily(Document document, TLOFamilyDefinition familyDefinition, TLOFamilyContentBase familyContent, Dictionary<string, bool> processedFamilies)
        {
            FamilyLoaderBase loader = FamilyLoaderFactory.Create(
                                           document, familyContent, false, familyTemplateProvider, unitConverter, familyGeometryBuilder, familyLoadMonitor);
            // The shared processedFamilies dictionary is passed through so a lookup can see
            // families already handled earlier in the same batch.
            Family family  = loader.LoadFamily(familyDefinition, familyContent, processedFamilies);
            Family result = family;
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]public Family ReloadFamily(Document document, TLOFamilyDefinition familyDefinition, TLOFamilyContentBase familyContent)
        {
            // A reload starts with an empty processedFamilies dictionary, so nothing from an
            // earlier batch can mark this family as already handled.
            Dictionary<string, bool> processedFamilies = new Dictionary<string, bool>();
            // The true flag is the replace setting; LoadFamily above passes false for the same
            // argument.
            FamilyLoaderBase loader = FamilyLoaderFactory.Create(
                                           document, familyContent, true, familyTemplateProvider, unitConverter, familyGeometryBuilder, familyLoadMonitor);
            Family family  = loader.LoadFamily(familyDefinition, familyContent, processedFamilies);
            Family result = family;
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]public Family LoadFamily(Document document, TLOFamilyContentBase familyContent, Dictionary<string, bool> processedFamilies)
        {
            TLOFamilyDefinition familyDefinition = familyContent.GetFamilyDefinition();
            Family family;
            // A content object with no definition cannot be loaded, so this fails before any
            // loader is created or any document is touched.
            if (familyDefinition == null) { throw new ArgumentException("009 familyDefinition"  , "familyContent"); }
            family = LoadFamily(document, familyDefinition, familyContent, processedFamilies);
            // The loaded family must be non-null; a loader returning null is turned into a guard
            // failure here.
            Guard.ResultNotNull(family);
            Family result = family;
            return result;
        }
   }

    /// <summary>
    /// Loader for fitting families: reuses an already loaded family if one is found, otherwise
    /// builds a temporary family document, loads it into the target document and closes it.
    /// </summary>
    internal class FittingFamilyLoader : FamilyLoaderBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]public FittingFamilyLoader(Document document, bool isReplaceSpecified, IFamilyTemplateProvider templateProvider, IUnitConverter converter, IFamilyGeometryBuilder geometryBuilder, IFamilyLoadMonitor loadMonitor) : base(document, isReplaceSpecified, templateProvider, converter, geometryBuilder, loadMonitor)
        { 
           AssemblyResolver.EnsureRegistered(); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]public override Family LoadFamily(TLOFamilyDefinition familyDefinitionBase, TLOFamilyContentBase familyContentBase, Dictionary<string, bool> processedFamilies)
        {
            TLOFittingFamilyDefinition familyDefinition = familyDefinitionBase as TLOFittingFamilyDefinition;
            TLOFittingFamilyContent familyContent = familyContentBase as TLOFittingFamilyContent;
            // The casts above yield null for any other definition or content type, so a mismatched
            // pair fails here.
            Guard.ArgumentNotNull(familyDefinition, ResourceStrings.Get(225366));
            Guard.ArgumentNotNull(familyContent, ResourceStrings.Get(225422));
            GetStatusReporter().ReportLoading(familyDefinitionBase.FamilyName); 
            // A non-null result skips creation entirely, so no temporary document is built for a
            // family that is already present.
            Family familyF = FindLoadedFamily(familyDefinitionBase, processedFamilies);                                  
            if (familyF == null)
            {
                Document familyDocument = null;
                try
                {
                    GetStatusReporter().ReportCreating(familyDefinitionBase.FamilyName);
                    familyDocument = CreateFamilyDocument(familyDefinitionBase, familyContent);
                    // The load options receive both paths so conflicts with an existing family can
                    // be resolved during the load.
                    familyF = familyDocument.LoadFamily(GetTargetDocument(), new FamilyLoadOptions(familyDocument.PathName, GetTargetDocument().PathName));
                }
                finally
                {
                    // The temporary document is closed without saving whether or not the load
                    // succeeded; only the family loaded into the target document survives.
                    if (familyDocument != null)
                    {
                        familyDocument.Close(false);
                    }
                }
            }
            return familyF;
        }
        
        /// <summary>
        /// Steps run in order: template, name, parameter values, then geometry content, since
        /// content is added to a document that already carries its name and values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private Document CreateFamilyDocument(TLOFamilyDefinition familyDefinition, TLOFittingFamilyContent familyContent)
        {
            Document familyDocument = null;
            try
            {
                familyDocument = CreateDocumentFromTemplate(familyDefinition);

                SetFamilyName(familyDocument, familyDefinition.FamilyName);
                SetParameterValues(familyDocument, familyDocument.FamilyManager.CurrentType, familyDefinition, familyContent.ParametersContent);

                GetGeometryBuilder().AddContent(familyDefinition.FamilyName, familyDocument);
                return familyDocument;
            }
            catch
            {
                // On any failure the half-built document is closed unsaved before rethrowing,
                // because the caller never receives it and so cannot close it.
                if (familyDocument != null)
                {
                    familyDocument.Close(false);
                }
                throw;
            }
        }
    }
}
