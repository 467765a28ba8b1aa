using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using PlPlacer.RevitSupport;
using IFamilyTemplateProvider = FamilyLoadingServices.IFamilyTemplateLocator;
using IUnitConverter = FamilyLoadingServices.IFamilyFileProvider;
using IFamilyGeometryBuilder = FamilyLoadingServices.IFamilyContentBuilder;
using IFamilyLoadMonitor = FamilyLoadingServices.IFamilyLoadListener;

namespace PlPlacer.FamilyLoading
{
    /// <summary>
    /// Base of the loaders RevitFamilyLoader builds (FittingFamilyLoader, the composite loader
    /// CompositeFittings.CompositeFittingFamilyLoader, TypeBasedFamilyLoader): one target document, the replace setting and the four
    /// services, with the steps they share (find, create from template, name, parameter values).
    /// </summary>
    internal abstract class FamilyLoaderBase
    {
        private readonly Document targetDocument;
        private readonly bool isReplaceSpecified;
        private readonly IFamilyTemplateProvider templateProvider;
        private readonly IUnitConverter unitConverter;
        private readonly IFamilyGeometryBuilder geometryBuilder;
        private readonly IFamilyLoadMonitor loadMonitor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected FamilyLoaderBase(Document document, bool isReplaceSpecified, IFamilyTemplateProvider templateProvider, IUnitConverter converter, IFamilyGeometryBuilder geometryBuilder, IFamilyLoadMonitor loadMonitor)
        {
            targetDocument = document;
            this.isReplaceSpecified = isReplaceSpecified;
            this.templateProvider = templateProvider;
            unitConverter = converter;
            this.geometryBuilder = geometryBuilder;
            this.loadMonitor = loadMonitor;
        }

        public abstract Family LoadFamily(TLOFamilyDefinition familyDefinition, TLOFamilyContentBase familyContent, Dictionary<string, bool> processedFamilies);

        protected Document GetTargetDocument() => targetDocument;

        protected bool IsReplaceSpecified() => isReplaceSpecified;

        protected IFamilyTemplateProvider GetTemplateProvider() => templateProvider;

        protected IUnitConverter GetUnitConverter() => unitConverter;

        protected IFamilyGeometryBuilder GetGeometryBuilder() => geometryBuilder;

        protected IFamilyLoadMonitor GetStatusReporter() => loadMonitor;

        /// <summary>
        /// The family of that name already in the target document, unless a replace was asked for; the batch
        /// records for each family it looks at whether the model already held it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Family FindLoadedFamily(TLOFamilyDefinition familyDefinition, Dictionary<string, bool> processedFamilies)
        {
            Family family = new FilteredElementCollector(targetDocument).OfClass(typeof(Family)).Cast<Family>()
                .FirstOrDefault(f => string.Equals(f.Name, familyDefinition.FamilyName, StringComparison.OrdinalIgnoreCase));
            if (!processedFamilies.ContainsKey(familyDefinition.FamilyName))
            {
                processedFamilies[familyDefinition.FamilyName] = family != null;
            }
            return isReplaceSpecified ? null : family;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Document CreateDocumentFromTemplate(TLOFamilyDefinition familyDefinition)
        {
            return targetDocument.Application.NewFamilyDocument(templateProvider.GetTemplateFile(familyDefinition));
        }

        /// <summary>
        /// The family's type takes the family's name (the family itself takes it from the file it is saved as),
        /// so the family's type is found by the family's name once it is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetFamilyName(Document familyDocument, string familyName)
        {
            RevitTransactions.TransactionWrapper.Wrap(familyDocument, nameof(SetFamilyName), () => familyDocument.FamilyManager.RenameCurrentType(familyName));
        }

        /// <summary>Writes the content's values into the given type of the family document.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetParameterValues(Document familyDocument, FamilyType familyType, TLOFamilyDefinition familyDefinition, TLOParametersContent parametersContent)
        {
            if (parametersContent == null || parametersContent.ParametersValues.Count == 0)
            {
                return;
            }
            RevitTransactions.TransactionWrapper.Wrap(familyDocument, nameof(SetParameterValues), () =>
            {
                familyDocument.FamilyManager.CurrentType = familyType;
                new FamilyParameterWriter(unitConverter).SetParameterValues(familyDocument, familyDefinition.Parameters, parametersContent);
            });
        }
    }

    /// <summary>Picks the loader for the kind of content: a fitting, a composite fitting or a type-based family.</summary>
    internal static class FamilyLoaderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FamilyLoaderBase Create(Document document, TLOFamilyContentBase familyContent, bool isReplaceSpecified, IFamilyTemplateProvider templateProvider, IUnitConverter converter, IFamilyGeometryBuilder geometryBuilder, IFamilyLoadMonitor loadMonitor)
        {
            if (familyContent is TLOCompositeFittingFamilyContent)
            {
                return new CompositeFittings.CompositeFittingFamilyLoader(document, isReplaceSpecified, templateProvider, converter, geometryBuilder, loadMonitor);
            }
            if (familyContent is TLOTypeBasedFamilyContent)
            {
                return new TypeBasedFamilyLoader(document, isReplaceSpecified, templateProvider, converter, geometryBuilder, loadMonitor);
            }
            return new FittingFamilyLoader(document, isReplaceSpecified, templateProvider, converter, geometryBuilder, loadMonitor);
        }
    }

    /// <summary>
    /// Loader for type-based families: as the fitting loader, but the family gets one type per entry of the
    /// content, each with its own values.
    /// </summary>
    internal class TypeBasedFamilyLoader : FamilyLoaderBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeBasedFamilyLoader(Document document, bool isReplaceSpecified, IFamilyTemplateProvider templateProvider, IUnitConverter converter, IFamilyGeometryBuilder geometryBuilder, IFamilyLoadMonitor loadMonitor) : base(document, isReplaceSpecified, templateProvider, converter, geometryBuilder, loadMonitor)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Family LoadFamily(TLOFamilyDefinition familyDefinition, TLOFamilyContentBase familyContentBase, Dictionary<string, bool> processedFamilies)
        {
            TLOTypeBasedFamilyContent familyContent = (TLOTypeBasedFamilyContent)familyContentBase;
            GetStatusReporter().ReportLoading(familyDefinition.FamilyName);
            Family family = FindLoadedFamily(familyDefinition, processedFamilies);
            if (family != null)
            {
                return family;
            }
            GetStatusReporter().ReportCreating(familyDefinition.FamilyName);
            Document familyDocument = CreateDocumentFromTemplate(familyDefinition);
            try
            {
                SetFamilyName(familyDocument, familyDefinition.FamilyName);
                foreach (TLOTypeContent typeContent in familyContent.TypeContent)
                {
                    FamilyType familyType = null;
                    RevitTransactions.TransactionWrapper.Wrap(familyDocument, nameof(LoadFamily), () => familyType = familyDocument.FamilyManager.NewType(typeContent.TypeName));
                    SetParameterValues(familyDocument, familyType, familyDefinition, typeContent.Content);
                }
                GetGeometryBuilder().AddContent(familyDefinition.FamilyName, familyDocument);
                return familyDocument.LoadFamily(GetTargetDocument(), new FamilyLoadOptions(familyDocument.PathName, GetTargetDocument().PathName));
            }
            finally
            {
                familyDocument.Close(false);
            }
        }
    }

    /// <summary>The parameters the family parameter writers set values through.</summary>
    internal static partial class ParameterAccessors
    {
        internal interface IParameterAccessor : FamilyParameterAccess.ParameterHandle
        {
        }

        /// <summary>A parameter of a family document, set in its current type.</summary>
        internal class FamilyDocumentParameter : IParameterAccessor
        {
            private readonly Document document;
            private readonly TLOParameterDefinition definition;
            private readonly FamilyParameter familyParameter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FamilyDocumentParameter(Document document, TLOParameterDefinition definition)
            {
                this.document = document;
                this.definition = definition;
                familyParameter = ParameterMapping.ParameterDefinitionExtensions.GetFamilyParameter(definition, document);
                if (familyParameter == null)
                {
                    throw new ArgumentException(definition.Name, nameof(definition));
                }
            }

            public Document GetDocument() => document;
            public TLOParameterDefinition GetDefinition() => definition;
            public StorageType GetStorageType() => familyParameter.StorageType;
            public bool CanSetFormula() => true;
            public void SetFormula(string formula) => document.FamilyManager.SetFormula(familyParameter, formula);
            public void Set(int value) => document.FamilyManager.Set(familyParameter, value);
            public void Set(double value) => document.FamilyManager.Set(familyParameter, value);
            public void Set(string value) => document.FamilyManager.Set(familyParameter, value);
            public void Set(ElementId value) => document.FamilyManager.Set(familyParameter, value);
        }
    }
}

namespace PlPlacer.RevitSupport
{
    /// <summary>Family load options for a family file loaded into a project: a family found there is overwritten, values included.</summary>
    internal class FamilyLoadOptions : IFamilyLoadOptions
    {
        private readonly string familyPath;
        private readonly string targetPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyLoadOptions(string familyPath, string targetPath)
        {
            this.familyPath = familyPath;
            this.targetPath = targetPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            overwriteParameterValues = true;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues)
        {
            source = FamilySource.Family;
            overwriteParameterValues = true;
            return true;
        }
    }
}

namespace Melvemex.General
{
    /// <summary>The argument guard of Guarding.Guard, with the check of a result the family loaders make.</summary>
    internal static class Guard
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ArgumentNotNull(object argument, string parameterName) => Guarding.Guard.ArgumentNotNull(argument, parameterName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResultNotNull(object result)
        {
            if (result == null)
            {
                throw new InvalidOperationException();
            }
        }
    }
}
