// Stand-in for the Analytics client library the Revit analytics tracker (AnalyticsTracking/RevitAnalyticsTracker.cs)
// sends its events through; the library is not in the tree and no package serves it. Only the members the tracker
// calls are here: each event is checked by the host's request validator (DaltavoPlHostApp.RequestValidator) and sent
// by the project's own analytics service (Odyssey.Service.AnalyticsService: one GET per event through the given handler).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using DaltavoPlHostApp;
using LSApplicationInitializer.Analytics;
using Melvemex.Statistics.Enumerations;
using Melvemex.Statistics.Interfaces;
using Odyssey.Service;

namespace Analytics
{
    /// <summary>One value of an event (the project's own analytics parameter).</summary>
    public class AnalyticsParameter : Melvemex.Statistics.Interfaces.AnalyticsParameter
    {
        public AnalyticsParameter(AnalyticsParameterType type, string value) : base(type, value) { }
    }

    /// <summary>Where the events go: the analytics server and the account (measurement id) they are counted under.</summary>
    public class AnalyticsSettings
    {
        public Uri Address { get; set; }
        public string Account { get; set; }
    }

    public interface IAnalyticsClient
    {
        void Send(List<AnalyticsParameter> parameters);
    }

    /// <summary>
    /// Sends each event without waiting for it; the host's request validator refuses an event that
    /// lacks a value it requires.
    /// </summary>
    public class AnalyticsClient : IAnalyticsClient, IAccountDetails, IAnalyticsRequestFilter
    {
        private readonly IAnalyticsService service;

        public AnalyticsClient(Guid clientId, AnalyticsSettings settings, DelegatingHandler handler)
        {
            Account = settings.Account;
            ClientId = clientId;
            service = new AnalyticsService(this, this, handler, settings.Address);
        }

        public string Account { get; }

        public Guid ClientId { get; }

        public void Send(List<AnalyticsParameter> parameters)
        {
            _ = service.TryReportAsync(parameters);
        }

        public void Validate(IEnumerable<Melvemex.Statistics.Interfaces.AnalyticsParameter> parameters)
        {
            new RequestValidator().Validate(parameters.Select(parameter => new DataItem(parameter.Type, parameter.Value)));
        }
    }
}
