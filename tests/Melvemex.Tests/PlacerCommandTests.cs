using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM;
using LFPILCBFEBKHAPAGGBEFMELIPKMCJAIKPHGC;
using Melvemex.Platform.Container;
using Melvemex.PlPlacer.Client.BL.Attributes;
using Melvemex.PlPlacer.Client.BL.ProductLinePlacer;
using Melvemex.PlPlacer.UIClient.BL;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.Statistics.Enumerations;
using Melvemex.Statistics.Interfaces;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Placing a product, part 1: the web API client's requests, the services the command setup registers, the selection kept by the main form.</summary>
    public class PlacerCommandTests
    {
        /// <summary>The web service: answers every request with the given status and body, and keeps the addresses asked for.</summary>
        private class Service : HttpMessageHandler
        {
            public readonly List<string> Requests = new List<string>();
            public HttpStatusCode Status = HttpStatusCode.OK;
            public string Body = "{}";

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request.RequestUri.AbsoluteUri);
                return Task.FromResult(new HttpResponseMessage(Status) { Content = new StringContent(Body), RequestMessage = request });
            }
        }

        /// <summary>
        /// The client as the command setup builds it, but for its HTTP client, which talks to the service above: its
        /// constructor sets the Accept header from a hidden string (a media type), which the string stand-in's
        /// placeholder can't stand for.
        /// </summary>
        private static IGIEBNDJJMEFIDDFFIKAHJJBLPJJIMBPJHAJ NewClient(Service service)
        {
            var client = (IGIEBNDJJMEFIDDFFIKAHJJBLPJJIMBPJHAJ)FormatterServices.GetUninitializedObject(typeof(IGIEBNDJJMEFIDDFFIKAHJJBLPJJIMBPJHAJ));
            typeof(IGIEBNDJJMEFIDDFFIKAHJJBLPJJIMBPJHAJ).GetField("_httpClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(client, new HttpClient(service) { BaseAddress = new Uri("http://catalogue.test/") });
            return client;
        }

        private class Analytics : IAnalyticsService
        {
            public readonly List<AnalyticsParameter> Reported = new List<AnalyticsParameter>();

            public Task TryReportAsync(IEnumerable<AnalyticsParameter> parameters)
            {
                Reported.AddRange(parameters);
                return Task.CompletedTask;
            }
        }

        [Fact]
        public void ASelectorRequestAsksForItsValuesAndThePlacerAsksForTheSameProductLine()
        {
            var service = new Service();
            var client = NewClient(service);

            Assert.Empty(client.GetProductsMetaDataSaddle(7, "G 1", "T x", "110", "50"));
            var info = client.GetSaddleInfo("T", "110", "50").GetAwaiter().GetResult();

            Assert.Equal("http://catalogue.test/str_79834?str_12048=T%20x&str_74458=110&str_77126=50", service.Requests[0]);
            Assert.Equal("http://catalogue.test/api/PlPlacterContent/productlines/7/types/T/families?diameter=110&diameterBranch=50", service.Requests[1]);
            Assert.NotNull(info);
        }

        [Fact]
        public void ANonSuccessAnswerFailsTheRequestWithItsStatus()
        {
            var service = new Service { Status = HttpStatusCode.InternalServerError };
            var client = NewClient(service);

            var error = Assert.Throws<EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN.CGHCOJJOLDPAPJNCDKOMCDBBBBPEDCPONNEJ>(() => client.GetProductsMetaDataFlowpath(7, "G", "T", "110"));
            Assert.Equal(HttpStatusCode.InternalServerError, error.IAELHBPBKBLMBEAAJNOKCBPGLBHCPLJKHGBN());
        }

        [Fact]
        public void TheSelectionIsKeptForTheNextRun()
        {
            string appName = "MelvemexTests-" + Guid.NewGuid().ToString("N");
            var registry = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD();
            try
            {
                registry.Register(ContainerKeys.Default, typeof(AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO), new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true));
                var settings = new SettingsManager();
                settings.SaveProductlinePlacer(new ProductLinePlacer { ArticleProviderId = 3, ProductLineId = 7, ProductGroupCode = "G", SystemTypeName = "S", SelectedItems = new List<AttributeSet> { new AttributeSet("Type", "T") } });
                settings.SaveAppSettings();

                registry.Register(ContainerKeys.Default, typeof(AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO), new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF(appName, true));
                var kept = new SettingsManager().ReadProductlinePlacer();

                Assert.Equal(new object[] { 3, 7, "G", "S", "Type", "T" }, new object[] { kept.ArticleProviderId, kept.ProductLineId, kept.ProductGroupCode, kept.SystemTypeName, kept.SelectedItems[0].Key, kept.SelectedItems[0].Value });
            }
            finally
            {
                Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName), true);
            }
        }

        [Fact]
        public void APlacedArticleIsReportedWithTheAddInsVersionAndLanguage()
        {
            var analytics = new Analytics();
            var settings = new HOIAJBLCKBCDHELLFCALFMMLDLJFMPFOEIOF("MelvemexTests-" + Guid.NewGuid().ToString("N"), true) { Language = "de" };
            var tracker = new CJJCAAKJPLLLDOHLOFJKHGAICIPINOPLNAGF.JHMLPPKIEFDAAIPLMFNOHBOCPNHCMEKHDNCO(null, analytics, settings, null, null);

            tracker.ENLFAHBDEMDEONKOFMIHNEAMJLFLEJPFAKNN(new DTOTrackingInfo { ArticleNo = "A1", Name = "Tee", ArticleProvider = "P" });

            var reported = analytics.Reported.ToDictionary(parameter => parameter.Type, parameter => parameter.Value);
            Assert.Equal(new[] { "A1", "Tee", "P", settings.Version, "de" }, new[] { reported[AnalyticsParameterType.EventAction], reported[AnalyticsParameterType.EventLable], reported[AnalyticsParameterType.CustomDimension1], reported[AnalyticsParameterType.ApplicationVersion], reported[AnalyticsParameterType.Language] });
        }

        [Fact]
        public void ThePipeTypeOfABrandIsMadeOnceAndThenReused_AndAnUnreadableDiameterIsRefused()
        {
            var document = new Document();
            new PipeType(document) { Name = "Default" };
            var repository = new MBNKPCBOGLOEFCINLGLOIJKGIPKEDIDOKOLG.CMKPDCBOFJICKAJNJELHIDPJAAKFEDMCFLNB(document, new global::PlPlacer.Parsing.DiameterParser());
            var ports = new List<DTOCircularFlowpath> { new DTOCircularFlowpath { Diameter1 = 50, Diameter1Description = "50" } };

            var made = Assert.Single(repository.CreateMepCurveTypes("CD160", "PE", "k", "PN10", ports));
            var reused = Assert.Single(repository.CreateMepCurveTypes("CD160", "PE", "k", "PN10", ports));

            Assert.Equal("CD160 PE PN10", made.Name);
            Assert.Same(made, reused);
            Assert.Equal(2, new FilteredElementCollector(document).OfClass(typeof(PipeType)).Count());
            ports[0].Diameter1Description = "wide";
            Assert.Throws<ArgumentException>(() => repository.CreateMepCurveTypes("CD160", "PE", "k", "PN10", ports));
        }

        [Fact]
        public void BendableSchedulesShowNoManufacturerOnATrialAndTheAvailableOnesOtherwise_AUserSchedulesFilterStays()
        {
            var document = new Document();
            // the copier's name of the bendable schedule: hidden format 13924 with the brand (the stand-in's placeholder has no brand slot)
            var schedule = new ViewSchedule(document) { Name = "str_13924" };
            schedule.Definition.AddFilter(new ScheduleFilter(new ScheduleFieldId(1), ScheduleFilterType.Equal, "old"));
            var userSchedule = new ViewSchedule(document) { Name = "My pipes" };
            userSchedule.Definition.AddFilter(new ScheduleFilter(new ScheduleFieldId(1), ScheduleFilterType.Equal, "mine"));
            var schedules = new PDHEBFEGIIMNFBAMFBGHFMIHIFHCGKACHEII.GHJLEEMOJEAHKLJOBEOHPDJJCBPNHALFLAFH(document);
            var bendable = new PDHEBFEGIIMNFBAMFBGHFMIHIFHCGKACHEII.JNAJPGFALJPCBAANOPJOFDKNOGAPGBDBELAE(document, schedules, "Brand");
            var setter = new PDHEBFEGIIMNFBAMFBGHFMIHIFHCGKACHEII.MPCBJPLMEMKAJKBKAPNKDIOAGJCBNPBDAONE(document, new PDHEBFEGIIMNFBAMFBGHFMIHIFHCGKACHEII.JKIEDLJEEGOBGHFMKNKGBCMDDOAIACMNHIDG(schedules, bendable), schedules);

            setter.NOPKLGKLMHDIAGDCPEOBGHJJNBEANMAFNNFL(false, new List<string> { "A", "B" });
            Assert.Equal("A;B", schedule.Definition.GetFilter(0).GetStringValue());
            setter.NOPKLGKLMHDIAGDCPEOBGHJJNBEANMAFNNFL(true, new List<string> { "A", "B" });
            Assert.Equal(string.Empty, schedule.Definition.GetFilter(0).GetStringValue());
            Assert.Equal("mine", userSchedule.Definition.GetFilter(0).GetStringValue());
        }
    }
}
