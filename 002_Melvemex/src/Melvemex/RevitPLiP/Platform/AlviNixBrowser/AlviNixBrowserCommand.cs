using System;
using System.Net;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ServiceLocation;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace Melvemex.RevitPLiP.Platform.AlviNixBrowser
{
    /// <summary>
    /// The content browser's ribbon button: built like the placer's and the node solver's commands,
    /// it sets the command up for the active document (which registers the browser's client
    /// service), then runs through the shared command base (sign-in and licence first), whose last
    /// step shows the content browser through the window manager.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class AlviNixBrowserCommand : CommandServices.GatedCommandBase, IExternalCommand, CommandServices.ICommandBody
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // As in the sibling commands, network calls of this command use TLS 1.2 only and the
            // process-wide setting is put back afterwards.
            var tls12 = ServicePointManager.SecurityProtocol;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var registry = ServiceRegistryProvider.GetInstance();
                string key = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);
                Result setup = new CommandSetup.CommandServiceInitializer().Initialize(
                    commandData,
                    commandData.Application.ActiveUIDocument,
                    registry.GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(key),
                    registry.GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(key),
                    true);
                if (setup != Result.Succeeded)
                    return setup;
                // The command base runs the command registered under this type last; here that is
                // this command's own body.
                registry.Add(key, typeof(CommandServices.ICommandBody), this);
                return TryRunCommand() ? Result.Succeeded : Result.Cancelled;
            }
            catch (Exception ex)
            {
                ExceptionManagement.ExceptionPolicies.HandleException(
                    ServiceRegistryProvider.GetInstance()
                        .GetService<ServiceConnection.IExceptionPolicyConfigurator>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                        .GetPolicyName(),
                    ex);
                return Result.Failed;
            }
            finally
            {
                ServicePointManager.SecurityProtocol = tls12;
            }
        }

        /// <summary>Shows the content browser, or brings the open one to the front.</summary>
        public void Run()
        {
            ServiceRegistryProvider.GetInstance()
                .GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .ShowContentBrowser();
        }

        // The browser's use is tracked per action by its client service, so the command base's
        // two setup steps have nothing to do here.
        protected override void EndUsageTracking()
        {
        }

        protected override void BeginUsageTracking()
        {
        }
    }
}
