using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.Revit.DB;
using WebApiClients;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Placing a product, part 1: the web API client's requests.</summary>
    public class PlacerCommandTests
    {
        /// <summary>The web service: answers every request with the given status and body, and keeps the addresses asked for.</summary>
        internal class Service : HttpMessageHandler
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
        /// placeholder can't stand for. The service address has a path and no closing slash, as in the settings file.
        /// </summary>
        internal static WebApiServiceClient NewClient(Service service)
        {
            var client = (WebApiServiceClient)FormatterServices.GetUninitializedObject(typeof(WebApiServiceClient));
            typeof(WebApiServiceClient).GetField("_httpClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(client, new HttpClient(service) { BaseAddress = new Uri("http://catalogue.test/OnlineService2") });
            return client;
        }

        [Fact]
        public void ASelectorRequestAsksForItsValuesAndThePlacerAsksForTheSameProductLine_BothUnderTheServicesPath()
        {
            var service = new Service();
            var client = NewClient(service);

            Assert.Empty(client.GetProductsMetaDataSaddle(7, "G 1", "T x", "110", "50"));
            var info = client.GetSaddleInfo("T", "110", "50").GetAwaiter().GetResult();

            Assert.Equal("http://catalogue.test/OnlineService2/str_79834?str_12048=T%20x&str_74458=110&str_77126=50", service.Requests[0]);
            Assert.Equal("http://catalogue.test/OnlineService2/api/PlPlacterContent/productlines/7/types/T/families?diameter=110&diameterBranch=50", service.Requests[1]);
            Assert.NotNull(info);

            client.GetCompensatorInfo("T", "110", "PN10").GetAwaiter().GetResult();
            Assert.Equal("http://catalogue.test/OnlineService2/api/PlPlacterContent/productlines/7/types/T/families?diameter=110&pressureStage=PN10", service.Requests[2]);
        }

        [Fact]
        public void ANonSuccessAnswerFailsTheRequestWithItsStatus()
        {
            var service = new Service { Status = HttpStatusCode.InternalServerError };
            var client = NewClient(service);

            var error = Assert.Throws<WebServiceExceptions.UnsuccessfulResponseException>(() => client.GetProductsMetaDataFlowpath(7, "G", "T", "110"));
            Assert.Equal(HttpStatusCode.InternalServerError, error.GetStatusCode());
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
            var schedules = new BendableSchedules.ScheduleProvider(document);
            var bendable = new BendableSchedules.BendableScheduleProvider(document, schedules, "Brand");
            var setter = new BendableSchedules.BendableScheduleParamsSetter(document, new BendableSchedules.ScheduleFilterValueProvider(schedules, bendable), schedules);

            setter.SetFilters(false, new List<string> { "A", "B" });
            Assert.Equal("A;B", schedule.Definition.GetFilter(0).GetStringValue());
            setter.SetFilters(true, new List<string> { "A", "B" });
            Assert.Equal(string.Empty, schedule.Definition.GetFilter(0).GetStringValue());
            Assert.Equal("mine", userSchedule.Definition.GetFilter(0).GetStringValue());
        }
    }
}
