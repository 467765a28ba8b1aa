using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The COM-visible shared key/value table of the core layer.</summary>
    public class KeyValueTableTests
    {
        [Fact]
        public void TableIsSharedAndIgnoresUseWhileSwitchedOff()
        {
            HMBELNBKNOHHCCNJCNHAGGEDCCAMOLHBNBND writer = new IADFLMIOBOPAJHCJAOBJGFGMENOKAJDGIDAH();
            HMBELNBKNOHHCCNJCNHAGGEDCCAMOLHBNBND reader = new IADFLMIOBOPAJHCJAOBJGFGMENOKAJDGIDAH();

            writer.EOCIPMDPAKHJFEBFMFBBKHHENKLMHLFPAPEG();
            writer.JKAANAEGKIICLJNAPFJPBKGJLOIAIMDBLNNK("key", "dropped");
            Assert.False(reader.CFOCOAMPJILFPFDAOIHPLMLENLDMOFNBAPDA());
            Assert.Null(reader.BLDMKJPKKJDGPADDBPMPDAAHNCFOBDFCBCNJ("key"));

            writer.GJBNLBIKMJJMOOFLOIELECBNEPLOKDEJPHNJ();
            writer.JKAANAEGKIICLJNAPFJPBKGJLOIAIMDBLNNK("key", "kept");
            Assert.Equal("kept", reader.BLDMKJPKKJDGPADDBPMPDAAHNCFOBDFCBCNJ("key"));

            // switching on again starts an empty table
            reader.GJBNLBIKMJJMOOFLOIELECBNEPLOKDEJPHNJ();
            Assert.Null(writer.BLDMKJPKKJDGPADDBPMPDAAHNCFOBDFCBCNJ("key"));
            writer.EOCIPMDPAKHJFEBFMFBBKHHENKLMHLFPAPEG();
        }
    }
}
