using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.Shared.Translation;
using Melvemex.Productline.Generator;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Rules of the placer's own pieces (src/Melvemex/PlPlacer, Productline).</summary>
    public class PlacerTests
    {
        [Fact]
        public void Translator_FallsBackForUnknownKeysAndDropsOnlyTheFirstAmpersand()
        {
            var translator = new TranslationProvider();

            // No text is known by this key, so the fallback comes back, without its first '&'.
            Assert.Equal("Open & Close", translator.Translate("NoSuchKey", "&Open & Close"));
            Assert.Throws<ArgumentNullException>(() => translator.Translate(" ", "x"));
            Assert.Throws<ArgumentOutOfRangeException>(() => translator.Translate(0, "x"));
            Assert.Throws<ArgumentNullException>(() => translator.Translate(5, "x", null));
        }

        [Fact]
        public void Translator_TranslatesEnumMembersByTheirAttributeKey()
        {
            var translator = new TranslationProvider();

            // A member without a TranslateAttribute keeps its name; one with it is the text of its key.
            Assert.Equal("None", translator.TranslateEnum(ArticleCategoryEnum.None, "en"));
            Assert.Equal(translator.Translate(1347420173, "en"), translator.TranslateEnum(ArticleCategoryEnum.DM_ARTICLE_TEE, "en"));
            Assert.Equal(translator.Translate(1347420288, "en"), translator.TranslateEnum(ArticleCategoryEnum.DM_ARTICLE_SADDLE, "en"));
        }

        [Fact]
        public void ExistingElementCheck_DropsOnlyRenamedOnPasteWarningsAndKeepsDestinationTypes()
        {
            var handler = new ExistingElementCheckHandler();
            var renamed = new FailureMessageAccessor { FailureDefinitionId = BuiltInFailures.CopyPasteFailures.ElementRenamedOnPaste, Severity = FailureSeverity.Warning };
            var duplicate = new FailureMessageAccessor { FailureDefinitionId = BuiltInFailures.OverlapFailures.DuplicateInstances, Severity = FailureSeverity.Warning };
            var failures = new FailuresAccessor(new[] { renamed, duplicate });

            Assert.Equal(FailureProcessingResult.Continue, handler.PreprocessFailures(failures));
            Assert.Equal(new[] { duplicate }, failures.GetFailureMessages());
            Assert.Equal(DuplicateTypeAction.UseDestinationTypes, handler.OnDuplicateTypeNamesFound(null));
        }
    }
}
