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
            IKeyValueTable writer = new KeyValueTable();
            IKeyValueTable reader = new KeyValueTable();

            writer.Disable();
            writer.SetValue("key", "dropped");
            Assert.False(reader.IsEnabled());
            Assert.Null(reader.GetValue("key"));

            writer.Enable();
            writer.SetValue("key", "kept");
            Assert.Equal("kept", reader.GetValue("key"));

            // switching on again starts an empty table
            reader.Enable();
            Assert.Null(writer.GetValue("key"));
            writer.Disable();
        }
    }
}
