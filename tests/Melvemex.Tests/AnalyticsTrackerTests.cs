using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Analytics;
using AnalyticsTracking;
using DaltavoPlHostApp;
using LSApplicationInitializer.Analytics;
using LSApplicationInitializer.Analytics.Exceptions;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.Shared.MiriNor.UserinterfaceLayer.AnalyticsSystem;
using Melvemex.Statistics.Enumerations;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The Revit analytics tracker: what each event sends through the analytics service.</summary>
    public class AnalyticsTrackerTests
    {
        /// <summary>Answers every request itself and keeps its address.</summary>
        private sealed class RecordingHandler : DelegatingHandler
        {
            public readonly BlockingCollection<string> Addresses = new BlockingCollection<string>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Addresses.Add(request.RequestUri.OriginalString);
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK));
            }
        }

        // the customer account the events are counted for (15 digits, a customer id starts with 001)
        private const string Account = "001000000012345";

        private static RevitAnalyticsTracker Tracker(RecordingHandler handler, string ip)
        {
            var info = new ApplicationInfo { ApplicationName = "Placer", RevitVersion = "2024" };
            info.SetApplicationVersion("3.1");
            info.SetEventCategory("Revit");
            info.SetIpAddress(ip);
            return new RevitAnalyticsTracker(new AnalyticsSettings { Address = new Uri("http://localhost/"), Account = "UA-7" }, info, handler);
        }

        private static string Next(RecordingHandler handler)
        {
            Assert.True(handler.Addresses.TryTake(out string address, 5000), "no event was sent");
            return address;
        }

        [Fact]
        public void PlacementIsSentWithProductDetailsDefaultsForBlanksAndTheIp()
        {
            var handler = new RecordingHandler();
            Tracker(handler, "10.0.0.5").TrackDetailedEvent("press elbow", "placed", "DN15", " ", "steel", "A-100", "de", "fast", Account);

            string address = Next(handler);
            Assert.Contains("&tid=UA-7", address);
            Assert.Contains("&ec=REVIT", address);
            Assert.Contains("&el=PLACED", address);
            Assert.Contains("&ev=1", address);
            Assert.Contains("&an=PLACER", address);
            Assert.Contains("&av=3.1", address);
            Assert.Contains("&a-lg=DE", address);
            Assert.Contains("&cd1=2024", address);
            Assert.Contains("&cd2=" + Account + "", address);
            Assert.Contains("&cd3=FAST", address);
            Assert.Contains("&cd4=PRESS ELBOW", address);
            Assert.Contains("&cd5=DN15", address);
            // a blank detail is replaced by the default text
            Assert.DoesNotContain("&cd6= ", address);
            Assert.Matches("&cd6=[^&]+", address);
            Assert.Contains("&cd8=A-100", address);
            Assert.Contains("&uip=10.0.0.5", address);
        }

        [Fact]
        public void EventsWithoutActionOrProductAreNotSentAndBlankIpIsLeftOut()
        {
            var handler = new RecordingHandler();
            RevitAnalyticsTracker tracker = Tracker(handler, " ");

            Assert.Throws<ArgumentNullException>(() => tracker.TrackEvent("", "label", "detail", "context"));
            tracker.TrackExtendedEvent("  ", "1", "2", "3", "4", "5", "6", "context");
            tracker.TrackEvent("open", null, "detail", Account);

            string address = Next(handler);
            Assert.Contains("&ea=OPEN", address);
            Assert.Matches("&el=[^&]+", address);
            Assert.Contains("&cd8=DETAIL", address);
            Assert.DoesNotContain("&uip", address);
            Assert.False(handler.Addresses.TryTake(out _, 200));
        }
    
        private static List<DataItem> Event(string action, string platform, string account) => new List<DataItem>
        {
            new DataItem(AnalyticsParameterType.EventAction, action),
            new DataItem(AnalyticsParameterType.ApplicationName, "Placer"),
            new DataItem(AnalyticsParameterType.ApplicationVersion, "3.1"),
            new DataItem(AnalyticsParameterType.CustomDimension1, platform),
            new DataItem(AnalyticsParameterType.CustomDimension2, account),
            new DataItem(AnalyticsParameterType.CustomDimension8, "detail"),
        };

        [Fact]
        public void ValidatorWantsAPlatformVersionACustomerOrOpportunityIdAndForTrialsTheLanguage()
        {
            var validator = new RequestValidator();
            validator.Validate(Event("open", "2024", Account));
            validator.Validate(Event("open", "2024.1", "006000000000000123"));

            Assert.Throws<RequestValidateException>(() => validator.Validate(Event("open", "R2024", Account)));
            Assert.Throws<RequestValidateException>(() => validator.Validate(Event("open", "2024", "002000000012345")));
            Assert.Throws<RequestValidateException>(() => validator.Validate(Event("open", "2024", "00100000001234")));
            Assert.Throws<RequestValidateException>(() => validator.Validate(Event("open", "2024", "00100000001234X")));
            // a trial event also needs its label, language and third and fourth dimensions
            Assert.Throws<RequestValidateException>(() => validator.Validate(Event(AnalyticsConstants.EventTypeTrial, "2024", Account)));
            var trial = Event("trial", "2024", Account);
            trial.AddRange(new[] { AnalyticsParameterType.EventLable, AnalyticsParameterType.Language, AnalyticsParameterType.CustomDimension3, AnalyticsParameterType.CustomDimension4 }.Select(type => new DataItem(type, "x")));
            validator.Validate(trial);
        }

        private sealed class ExportCommand : MirinorForRevitCommand
        {
            protected override Autodesk.Revit.UI.Result SubCommand(KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML.MirinorCommandData mirinorCommandData) => Autodesk.Revit.UI.Result.Succeeded;
        }

        [Fact]
        public void EachMirinorCommandRunIsSentAsAnEventOfTheSession()
        {
            var handler = new RecordingHandler();
            var data = new KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML.MirinorCommandData(null, null, "Export", null, null);

            SCULAnalyticsSenderObjectAdapter.Configure(Tracker(handler, null), Account);
            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new ExportCommand().Command(data));

            string address = Next(handler);
            Assert.Contains("&ea=EXPORT", address);
            Assert.Contains("&cd2=" + Account, address);
        }
    }
}
