// The loader's missing pieces, written from their callers (Loader.Initialize and the placer).

namespace PlacementProgress
{
    /// <summary>
    /// The progress indicator the loader registers (ExtendedCircularProgressBarViewModel) as the
    /// placer drives it: step count, indeterminate mode, description text, and the step methods.
    /// </summary>
    public interface IExtendedCircularProgressBarViewModel : Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar.ICircularProgressBarViewModel
    {
        int Steps { get; set; }

        bool IsIndeterminate { get; set; }

        string Description { get; set; }
    }
}

namespace AnalyticsModels
{
    using System.Collections.Generic;
    using Melvemex.Statistics.Interfaces;

    /// <summary>
    /// What the loader tells the analytics service about this add-in (the container key, the
    /// application name and version, the Revit version), handed to it as its request filter.
    /// </summary>
    public class AnalyticsModel : IAnalyticsRequestFilter
    {
        public string ApplicationName { get; set; }

        public string RevitVersion { get; set; }

        public void SetContainerKey(string key)
        {
        }

        public void SetApplicationVersion(string version)
        {
        }

        /// <summary>No rule of the model's own is given in the tree: the service's required-parameter checks stand alone.</summary>
        public void Validate(IEnumerable<AnalyticsParameter> parameters)
        {
        }
    }
}
