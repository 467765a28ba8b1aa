using System;
using System.Collections.Generic;
using System.Reflection;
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
        public void ScriptBridgeRefusesBlankRequests_DropsBadOnes_AndHandsOnTheLinksOfAGoodOne()
        {
            var bridge = new WebBrowserJS();
            var heard = new List<global::PlPlacer.ActionClickEventArgs>();
            // the content browser control subscribes to the bridge's internal event
            typeof(WebBrowserJS).GetEvent("OnActionClick", BindingFlags.Instance | BindingFlags.NonPublic).GetAddMethod(true)
                .Invoke(bridge, new object[] { new EventHandler<global::PlPlacer.ActionClickEventArgs>((s, e) => heard.Add(e)) });

            Assert.Throws<ArgumentNullException>(() => bridge.LoadAction(" "));
            // malformed JSON and a request without links end quietly, the page gets no error back
            bridge.PlaceAction("{not json");
            bridge.LoadAction("{\"URLS\":[]}");
            Assert.Empty(heard);

            bridge.PlaceAction("{\"URLS\":[{\"Article\":\"Pump\"}]}");
            var request = Assert.Single(heard);
            Assert.Equal(ActionType.Place, request.GetActionType());
            Assert.Equal("Pump", Assert.Single(request.GetElements()).Article);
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
