// The loader's missing pieces, written from their callers (Loader.Initialize and the placer).

namespace CACFEMLEDKEKJMECOLBODBHOMCKELKKBFJLH
{
    /// <summary>
    /// The progress indicator the loader registers (ExtendedCircularProgressBarViewModel) as the
    /// placer drives it: step count, indeterminate mode, description text, and the step methods.
    /// </summary>
    public interface LLDMIOAPHKEMDMFOFJFPPLBCFMNCCEOKNEIM : Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar.ICircularProgressBarViewModel
    {
        int Steps { get; set; }

        bool IsIndeterminate { get; set; }

        string Description { get; set; }
    }
}

namespace PEKMCIDMGJKOPKBIKHPJFOKDGMJBJAFACGMP
{
    using System.Collections.Generic;
    using Melvemex.Statistics.Enumerations;
    using Melvemex.Statistics.Exceptions;
    using Melvemex.Statistics.Interfaces;

    /// <summary>
    /// What the loader tells the analytics service about this add-in (the container key, the
    /// application name and version, the Revit version), used as its request filter: an event may
    /// name only this application and version.
    /// </summary>
    public class OCDHJAKGBBEIHICJBDELGFJFPNPHEPKCNONB : IAnalyticsRequestFilter
    {
        private string containerKey;

        private string applicationVersion;

        public string ApplicationName { get; set; }

        public string RevitVersion { get; set; }

        public void PJLAIAMHFBCIFMPAKGIBFAAAPHBPHKCCDIOI(string key) => containerKey = key;

        public void HEBEMBFPHHOFFCCNHMIGHDLHMBKFLEOLMEAG(string version) => applicationVersion = version;

        /// <summary>Refuses an event that names another application or another version of this one.</summary>
        public void Validate(IEnumerable<AnalyticsParameter> parameters)
        {
            foreach (AnalyticsParameter parameter in parameters)
            {
                if ((parameter.Type == AnalyticsParameterType.ApplicationName && parameter.Value != ApplicationName)
                    || (parameter.Type == AnalyticsParameterType.ApplicationVersion && parameter.Value != applicationVersion))
                {
                    throw new AnalyticsValidationException(string.Format("Parameter {0} does not name this application ({1}).", parameter.Type, parameter.Value), null);
                }
            }
        }
    }
}
