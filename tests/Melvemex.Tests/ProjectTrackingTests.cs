using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using Autodesk.Revit.DB;
using ProjectTracking;
using Melvemex.PlPlacer.TransferLayer;
using PlPlacer;
using PlPlacer.Utils;
using PlPlacer.Xml;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The tracking file: article records are tagged with the document id and the "%system%" value.</summary>
    public class ProjectTrackingTests
    {
        [Fact]
        public void ArticleRecords_TakeTheSettingsLanguage_ContentBrowserRecordsTheirOwn()
        {
            var file = Path.Combine(Path.GetTempPath(), "ProjectTrackingTests", "Tracking.xml");
            File.Delete(file);
            var settings = new Melvemex.PlPlacer.Implementation.MyResources("ProjectTrackingTests", true) { Language = "NL_NL", Localization = "NL" };
            var generator = new ProjectTrackingGenerator(new Document(), new TrackingXmlWriter(file), settings,
                new DataUtils(new[] { new KeyValuePair<string, string>("%system%", "S1") }), new ProjectInfoTracker());

            generator.WriteTrackingInfo(new DTOTrackingInfo { ArticleNo = "A1", Name = "N1" });
            generator.WriteMcbTrackingInfo(new DTOMCBTrackingInfo { ArticleNo = "A2", Language = "de", Localization = "DE" });

            var records = XDocument.Load(file).Root.Elements().ToList();
            Assert.Equal(new[] { "TrackingInfo", "TrackingInfo" }, records.Select(r => r.Name.LocalName));
            Assert.Equal(new[] { "NL_NL", "de" }, records.Select(r => (string)r.Attribute("Language")));
            Assert.Equal(new[] { "S1", "S1" }, records.Select(r => (string)r.Attribute("System")));
            Assert.Throws<System.ArgumentOutOfRangeException>(() => new ProjectTrackingGenerator(new Document(), new TrackingXmlWriter(file), settings,
                new DataUtils(new KeyValuePair<string, string>[0]), new ProjectInfoTracker()).WriteConfiguration());
        }
    }
}
