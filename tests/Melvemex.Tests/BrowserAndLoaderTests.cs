using System;
using Autodesk.Revit.DB;
using Melvemex.AlviNixBrowser;
using Melvemex.Autorouting.DL.FCL;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The content browser's script bridge and the template-folder family load options.</summary>
    public class BrowserAndLoaderTests
    {
        [Fact]
        public void ScriptBridgeRefusesBlankRequestsAndSwallowsBadOnes()
        {
            var bridge = new WebBrowserJS();

            Assert.Throws<ArgumentNullException>(() => bridge.LoadAction(" "));
            // malformed JSON and a request without links end quietly, the page gets no error back
            bridge.PlaceAction("{not json");
            bridge.LoadAction("{\"URLS\":[]}");
        }

        [Fact]
        public void FolderLoadKeepsSharedFamiliesAndAbortsOnOthers()
        {
            Assert.ThrowsAny<ArgumentException>(() => new DLFCLFamilyLoaderFromFolder("", "pipe.rfa"));
            var options = new DLFCLFamilyLoaderFromFolder(@"C:\Templates", "pipe.rfa");

            Assert.Throws<Exception>(() => options.OnFamilyFound(true, out _));
            Assert.True(options.OnSharedFamilyFound(null, false, out FamilySource source, out bool overwrite));
            Assert.Equal(FamilySource.Family, source);
            Assert.False(overwrite);
        }
    }
}
