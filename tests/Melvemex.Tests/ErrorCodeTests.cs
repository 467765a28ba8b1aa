using System;
using Melvemex.Shared.General.Exceptions;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>What a coded error tells about its code: language key and whether it is technical.</summary>
    public class ErrorCodeTests
    {
        [Fact]
        public void LanguageKeyIsTheNameOfTheCodeInItsModuleTable()
        {
            Assert.Equal("NS_ERR_WRONG_VIEW", new EDaltavoException(NSStrings.NS_ERR_WRONG_VIEW).ErrorKey);
            // the "RV" module has no table in the tree: no key
            Assert.Equal(string.Empty, new EDaltavoException(1381368398).ErrorKey);
        }

        [Fact]
        public void OnlyCodesOfTheAlModuleAreTechnical()
        {
            Assert.True(new EDaltavoException(0x414C0057).IsTechnical);
            Assert.False(new EDaltavoException(1381368398).IsTechnical);
        }

        [Fact]
        public void WrappingKeepsTheCaughtExceptionInTheChain()
        {
            var caught = new EDaltavoException(1095500354);
            var wrapped = new EDaltavoException(caught, 1381370817, "message");

            Assert.Same(caught, wrapped.InnerException);
            Assert.Same(caught, wrapped.GetDaltavoException(1095500354));
        }
    }
}
