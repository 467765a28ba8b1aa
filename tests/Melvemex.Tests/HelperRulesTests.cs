using System.Collections.Generic;
using Autodesk.Revit.DB;
using BrarivoPlPlacer;
using BrarivoPlPlacer.Extensions;
using Autodesk.Revit.DB.Plumbing;
using RevitModelTools;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Rules of the helpers the export, placer and transactions rest on.</summary>
    public class HelperRulesTests
    {
        [Fact]
        public void FailuresPreprocessorDeletesWarningsResolvesErrorsAndCommitsOnlyWhenAllAreHandled()
        {
            var doc = new Document();
            var pipe = new Element(doc);
            var warning = new FailureMessageAccessor { Severity = FailureSeverity.Warning };
            var error = new FailureMessageAccessor { Severity = FailureSeverity.Error, FailingElementIds = new List<ElementId> { pipe.Id } };
            error.ResolutionTypes.Add(FailureResolutionType.DeleteElements);
            var preprocessor = new CustomFailuresPreprocessor();

            var accessor = new FailuresAccessor(doc, new[] { warning, error });
            Assert.Equal(FailureProcessingResult.ProceedWithCommit, preprocessor.PreprocessFailures(accessor));
            Assert.Empty(accessor.GetFailureMessages());
            Assert.Null(doc.GetElement(pipe.Id));

            // with error resolution off the error is left to the user
            preprocessor.SetResolveErrors(false);
            accessor = new FailuresAccessor(doc, new[] { new FailureMessageAccessor { Severity = FailureSeverity.Warning }, new FailureMessageAccessor { Severity = FailureSeverity.Error } });
            Assert.Equal(FailureProcessingResult.WaitForUserInput, preprocessor.PreprocessFailures(accessor));
            Assert.Single(accessor.GetFailureMessages());
            Assert.Equal(FailureProcessingResult.Continue, preprocessor.PreprocessFailures(new FailuresAccessor()));
        }

        [Fact]
        public void AddinPreprocessorDeletesOnlyTheWarningsItIsToldToIgnore()
        {
            var ignored = new FailureDefinitionId(System.Guid.NewGuid());
            var other = new FailureDefinitionId(System.Guid.NewGuid());
            var ignoredWarning = new FailureMessageAccessor { Severity = FailureSeverity.Warning, FailureDefinitionId = ignored };
            var otherWarning = new FailureMessageAccessor { Severity = FailureSeverity.Warning, FailureDefinitionId = other };
            var ignoredError = new FailureMessageAccessor { Severity = FailureSeverity.Error, FailureDefinitionId = new FailureDefinitionId(ignored.Guid) };
            var accessor = new FailuresAccessor(new Document(), new[] { ignoredWarning, otherWarning, ignoredError });

            Assert.Equal(FailureProcessingResult.Continue, new AddinFailuresPreprocessor(new[] { ignored }).PreprocessFailures(accessor));
            Assert.Equal(new[] { otherWarning, ignoredError }, accessor.GetFailureMessages());
        }

        [Fact]
        public void SharedParametersAreBoundToTheCategoriesOnceWithTheProjectsOwnFileWhenNoneIsGiven()
        {
            var doc = new Document();
            var category = new Category { Id = new ElementId(-2003101) };
            doc.ProjectInformation = new ProjectInfo(doc) { Category = category };
            var categories = new CategorySet();
            categories.Insert(category);

            Assert.True(doc.BindSharedParametersNoReplace(null, new List<string> { "Nominale Rohrweite" }, categories, false));
            Assert.Equal(StorageType.Integer, doc.ProjectInformation.LookupParameter("Nominale Rohrweite").StorageType);
            Assert.Null(doc.Application.SharedParametersFilename);

            // already bound to the same categories: nothing is bound again
            Assert.True(doc.BindSharedParametersNoReplace(null, new List<string> { "Nominale Rohrweite" }, categories, false));
            Assert.Equal(1, doc.ParameterBindings.Size);
        }
    }
}
