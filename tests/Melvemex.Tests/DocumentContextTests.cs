using System.IO;
using Autodesk.Revit.DB;
using Melvemex.SCBlocks.SCBLRevitContracts;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Which path and folder a model is known by.</summary>
    public class DocumentContextTests
    {
        [Fact]
        public void CentralModelPathWinsOverTheLocalFile()
        {
            string local = Path.Combine(Path.GetTempPath(), "local.rvt");
            var plain = new RevitDocumentContext(new Document { PathName = local });
            Assert.Equal(local, plain.GetFullPath());
            Assert.False(plain.IsServerPath());
            Assert.Equal(Path.GetDirectoryName(local), plain.GetDirectory().FullName.TrimEnd(Path.DirectorySeparatorChar));

            string central = Path.Combine(Path.GetTempPath(), "central", "model.rvt");
            var shared = new RevitDocumentContext(new Document { PathName = local, CentralModelPath = new ModelPath(central) });
            Assert.Equal(central, shared.GetFullPath());
        }
    }
}
