using System.Diagnostics;
using System.Reflection;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;

namespace Melvemex.ULPlPlacerSystem.Vendor
{
    /// <summary>The add-in as the about dialog names it: the branding's application name; debug mode is a debug build of the add-in.</summary>
    public class AppEnvironment : IAppEnvironment
    {
        private readonly KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP _branding;

        public AppEnvironment(KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP branding)
        {
            _branding = branding;
        }

        public string AppName => _branding.AppName;

        public bool IsDebugModeActive() => typeof(AppEnvironment).Assembly.GetCustomAttribute<DebuggableAttribute>()?.IsJITTrackingEnabled == true;
    }
}
