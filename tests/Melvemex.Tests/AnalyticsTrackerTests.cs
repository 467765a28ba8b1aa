using System.Collections.Generic;
using System.Linq;
using DaltavoPlHostApp;
using LSApplicationInitializer.Analytics;
using LSApplicationInitializer.Analytics.Exceptions;
using Melvemex.Statistics.Enumerations;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The host's request validator the Revit analytics tracker's events pass.</summary>
    public class AnalyticsTrackerTests
    {
        // the customer account the events are counted for (15 digits, a customer id starts with 001)
        private const string Account = "001000000012345";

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
    }
}
