using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvemex.Statistics.Enumerations;
using Melvemex.Statistics.Exceptions;
using Melvemex.Statistics.Interfaces;
using Odyssey.Service;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The analytics sender: what it refuses before anything is sent.</summary>
    public class OdysseyTests
    {
        private sealed class AccountDetails : IAccountDetails
        {
            public string Account { get; set; }
            public Guid ClientId { get; set; }
        }

        private sealed class CountingFilter : IAnalyticsRequestFilter
        {
            public int Calls;
            public void Validate(IEnumerable<AnalyticsParameter> parameters) => Calls++;
        }

        [Fact]
        public async Task EventWithoutCategoryActionAndValueIsRefusedBeforeTheFilter()
        {
            var filter = new CountingFilter();
            var service = new AnalyticsService(new AccountDetails { Account = "UA-1", ClientId = Guid.NewGuid() }, filter, null);

            await Assert.ThrowsAsync<ArgumentNullException>(() => service.TryReportAsync(null));
            await Assert.ThrowsAsync<AnalyticsValidationException>(() => service.TryReportAsync(new[]
            {
                new AnalyticsParameter(AnalyticsParameterType.EventCategory, "placer"),
                new AnalyticsParameter(AnalyticsParameterType.EventAction, "click"),
                // a blank value counts as missing
                new AnalyticsParameter(AnalyticsParameterType.EventValue, "  "),
            }));
            Assert.Equal(0, filter.Calls);
        }
    }
}
