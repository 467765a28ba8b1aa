// The services the command setup (CommandServiceInitializer) registers that the tree holds under no other name, written from
// their registrations and the members their users call: the bendable-schedule parameter setter with its three
// helpers (BendableSchedules), the usage tracker (UsageTracking.UsageTracker) and the pipe-type repository (PipeTypeRepository).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.Statistics.Enumerations;
using Melvemex.Statistics.Interfaces;

namespace BendableSchedules
{
    /// <summary>The schedules of the document.</summary>
    public interface IScheduleProvider
    {
        IList<ViewSchedule> GetSchedules();
    }

    /// <summary>The schedules that list bendable pipes: the brand's bendable schedule, with a filter on its fields.</summary>
    public interface IBendableScheduleProvider
    {
        IList<ViewSchedule> GetBendableSchedules();
    }

    /// <summary>The bendable schedules to filter, and their filter value for a subscription and its article providers.</summary>
    public interface IScheduleFilterValueProvider
    {
        IList<ViewSchedule> GetSchedulesToFilter();

        string GetFilterValue(bool hasTrialSubscription, List<string> availableArticleProviders);
    }

    public class ScheduleProvider : IScheduleProvider
    {
        private readonly Document document;

        public ScheduleProvider(Document document)
        {
            this.document = document;
        }

        public IList<ViewSchedule> GetSchedules() => new FilteredElementCollector(document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().ToList();
    }

    public class BendableScheduleProvider : IBendableScheduleProvider
    {
        private readonly IScheduleProvider schedules;
        private readonly string bendableScheduleName;

        /// <summary>The bendable schedule is named as the schedule copier (ScheduleCopier) names it for the brand's short name.</summary>
        public BendableScheduleProvider(Document document, IScheduleProvider schedules, string brandShortName)
        {
            this.schedules = schedules;
            this.bendableScheduleName = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13924), brandShortName);
        }

        public IList<ViewSchedule> GetBendableSchedules() => schedules.GetSchedules().Where(schedule => schedule.Name.Equals(bendableScheduleName, StringComparison.InvariantCultureIgnoreCase) && schedule.Definition.GetFilterCount() > 0).ToList();
    }

    /// <summary>A trial subscription sees no manufacturer's articles (an empty value); otherwise the providers, separated by ';'.</summary>
    public class ScheduleFilterValueProvider : IScheduleFilterValueProvider
    {
        private readonly IBendableScheduleProvider bendableSchedules;

        public ScheduleFilterValueProvider(IScheduleProvider schedules, IBendableScheduleProvider bendableSchedules)
        {
            this.bendableSchedules = bendableSchedules;
        }

        public IList<ViewSchedule> GetSchedulesToFilter() => bendableSchedules.GetBendableSchedules();

        public string GetFilterValue(bool hasTrialSubscription, List<string> availableArticleProviders) => hasTrialSubscription ? string.Empty : string.Join(";", availableArticleProviders ?? new List<string>());
    }

    /// <summary>Writes the filter value into the first filter of each bendable schedule, in one transaction.</summary>
    public class BendableScheduleParamsSetter : BendableScheduleSettings.IBendableScheduleParamsSetter
    {
        private readonly Document document;
        private readonly IScheduleFilterValueProvider filterValues;

        public BendableScheduleParamsSetter(Document document, IScheduleFilterValueProvider filterValues, IScheduleProvider schedules)
        {
            this.document = document;
            this.filterValues = filterValues;
        }

        public void SetFilters(bool hasTrialSubscription, List<string> availableArticleProviders)
        {
            string value = filterValues.GetFilterValue(hasTrialSubscription, availableArticleProviders);
            TransactionHelpers.NamedTransaction.Wrap(document, HiddenStrings.Placeholder.Key("BendableScheduleParamsSetter.SetFilters"), () =>
            {
                foreach (ViewSchedule schedule in filterValues.GetSchedulesToFilter())
                {
                    ScheduleFilter filter = schedule.Definition.GetFilter(0);
                    filter.SetValue(value);
                    schedule.Definition.SetFilter(0, filter);
                }
            });
        }
    }
}

namespace UsageTracking
{
    /// <summary>
    /// The usage tracker of a command run: each event goes to the analytics service with the add-in's version and
    /// language and the hash of the project's path (ProjectInfoTracker); the report is not waited for. The hash is
    /// taken when the tracker is made, on Revit's thread: the content browser reports from its own thread.
    /// </summary>
    public class UsageTracker : AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker
    {
        private readonly IAnalyticsService analytics;
        private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore settings;
        private readonly string projectPathHash;

        public UsageTracker(Document document, IAnalyticsService analytics, AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore settings,
            SignIn.ISignInSession userContext, ProjectTracking.IProjectInfoTracker projectInfoTracker)
        {
            this.analytics = analytics;
            this.settings = settings;
            this.projectPathHash = (projectInfoTracker as ProjectTracking.ProjectInfoTracker)?.GetProjectPathHash(document);
        }

        public void TrackEvent(string eventId, string value) => Report(HiddenStrings.Placeholder.Key("UsageTracker.Event"), eventId, value, null);

        public void TrackArticlePlacement(DTOTrackingInfo trackingInfo) => Report(HiddenStrings.Placeholder.Key("UsageTracker.Article"), trackingInfo.ArticleNo, trackingInfo.Name, trackingInfo.ArticleProvider);

        public void TrackNodeSolverFitting(Melvemex.NodeSolver.TransferLayer.DTO.DTONodeSolverTrackingInfo trackingInfo) => Report(HiddenStrings.Placeholder.Key("UsageTracker.NodeSolver"), Newtonsoft.Json.JsonConvert.SerializeObject(trackingInfo), null, null);

        public void TrackContentBrowserDownload(DTOMCBTrackingInfo trackingInfo) => Report(HiddenStrings.Placeholder.Key("UsageTracker.ContentBrowser"), trackingInfo.ArticleNo, trackingInfo.Name, trackingInfo.ArticleProvider);

        private void Report(string category, string action, string label, string provider)
        {
            List<AnalyticsParameter> parameters = new List<AnalyticsParameter>
            {
                new AnalyticsParameter(AnalyticsParameterType.EventCategory, category),
                new AnalyticsParameter(AnalyticsParameterType.EventAction, action),
                new AnalyticsParameter(AnalyticsParameterType.EventLable, label),
                new AnalyticsParameter(AnalyticsParameterType.CustomDimension1, provider),
                new AnalyticsParameter(AnalyticsParameterType.CustomDimension2, projectPathHash),
                new AnalyticsParameter(AnalyticsParameterType.ApplicationVersion, settings.Version),
                new AnalyticsParameter(AnalyticsParameterType.Language, settings.Language)
            };
            analytics.TryReportAsync(parameters);
        }
    }
}

namespace RevitServices
{
    /// <summary>
    /// The document's pipe types for the transition replacer: the type named after brand, material and pressure
    /// class is reused when the document has it, else made from the document's first pipe type; each port's
    /// diameter description is read with the diameter parser and must give a diameter.
    /// </summary>
    public class PipeTypeRepository : IPipeTypeFactory
    {
        private readonly Document document;
        private readonly TextServices.IDiameterParser diameterParser;

        public PipeTypeRepository(Document document, TextServices.IDiameterParser diameterParser)
        {
            this.document = document;
            this.diameterParser = diameterParser;
        }

        public List<MEPCurveType> CreateMepCurveTypes(string selectedBrand, string selectedMaterial, string alilfKey, string pressureClass, IList<DTOCircularFlowpath> portList)
        {
            foreach (DTOCircularFlowpath port in portList)
            {
                if (!diameterParser.TryParse(port.Diameter1Description, out double _))
                {
                    throw new ArgumentException(port.Diameter1Description, nameof(portList));
                }
            }
            string name = string.Join(" ", new[] { selectedBrand, selectedMaterial, pressureClass }.Where(part => !string.IsNullOrEmpty(part)));
            List<PipeType> pipeTypes = new FilteredElementCollector(document).OfClass(typeof(PipeType)).Cast<PipeType>().ToList();
            MEPCurveType pipeType = pipeTypes.FirstOrDefault(type => type.Name == name) ?? (MEPCurveType)pipeTypes.First().Duplicate(name);
            return new List<MEPCurveType> { pipeType };
        }
    }
}
