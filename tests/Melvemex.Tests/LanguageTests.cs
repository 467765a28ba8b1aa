using System;
using Localization;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Text lookups through the static language facade and the language behind it.</summary>
    public class LanguageTests
    {
        [Fact]
        public void LookupInABlankLanguageIsRefusedAsMissing()
        {
            Assert.Throws<ArgumentNullException>(() => LanguageManager.GetModuleText(" ", 5));
        }

        [Fact]
        public void LookupInALanguageOutsideTheCatalogueIsRefused()
        {
            Assert.Throws<ArgumentException>(() => LanguageManager.GetModuleText("XX", 5));
        }

        [Fact]
        public void MoreThanFiveFormatArgumentsAreRefused()
        {
            Assert.Throws<InvalidOperationException>(() => LanguageManager.GetModuleText("DE_DE", 5, new object[6]));
        }
    }
}
