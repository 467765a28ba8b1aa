// The placer button's command (ProductLinePlacerCommand) as the tree joins it: its readable names stand for the
// classes the tree holds under other names (the aliases at the top of the command's file), and what has no twin
// is written here from the command's calls: the command base's readable hooks over GatedCommandBase, the setup over
// CommandServiceInitializer, the body that opens the main form (≈ DialogBase.ShowDialog), the exception policy, the proxy
// credentials and the usage hooks.
using System;
using System.Security;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;

namespace Melvemex.Revit.Platform
{
    /// <summary>The command base: RunCommand is the base's gate (sign-in, licence, settings refresh), whose two hooks are the usage tracking.</summary>
    public abstract class ExternalCommandBase : CommandServices.GatedCommandBase
    {
        protected abstract void StartUsageTracking();

        protected abstract void StopUsageTracking();

        protected override void BeginUsageTracking() => StartUsageTracking();

        protected override void EndUsageTracking() => StopUsageTracking();

        protected bool RunCommand() => TryRunCommand();
    }
}

namespace Melvemex.Platform.Diagnostics
{
    /// <summary>The exception policy the startup configured, under the product's policy name.</summary>
    public static class ProductAssemblyExceptionHandler
    {
        public static bool HandleException(string policyName, Exception exception) => ExceptionManagement.ExceptionPolicies.HandleException(policyName, exception);
    }

    /// <summary>The command's usage hooks on the usage tracker the setup registers: each records its event (the first commit has no ids for them: the placeholders of their keys).</summary>
    public static class UsageTrackerExtensions
    {
        public static void StartUsageTracking(this AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker tracker) => tracker.TrackEvent(HiddenStrings.Placeholder.Key("UsageTracker.StartUsageTracking"), string.Empty);

        public static void StopUsageTracking(this AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker tracker) => tracker.TrackEvent(HiddenStrings.Placeholder.Key("UsageTracker.StopUsageTracking"), string.Empty);
    }
}

namespace Melvemex.Platform.Product
{
    public static class ProductInfoExtensions
    {
        /// <summary>The product's name: the exception-policy name the startup's configurator gives.</summary>
        public static string GetProductName(this ServiceConnection.IExceptionPolicyConfigurator product) => product.GetPolicyName();
    }
}

namespace Melvemex.Platform.Session
{
    public static class UserDataExtensions
    {
        /// <summary>The secret that goes with the proxy user name in the settings store.</summary>
        public static SecureString GetTenantId(this AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore userData) => userData.GetProxyPassword();
    }
}

namespace Melvemex.Redist.Synchronization
{
    public static class Synchronization
    {
        /// <summary>The proxy credentials every request of the command goes out with.</summary>
        public static void SetInstanceIdentifier(string userName, SecureString secret) => global::PlPlacer.WebProxy.WebProxyHelper.SetProxyCredentials(userName, secret);
    }
}

namespace Melvemex.ProductLine.Placer.Graphics
{
    public static class CommandSetupExtensions
    {
        /// <summary>
        /// The command setup (CommandServiceInitializer.Initialize); once it succeeded, the storage of the placed elements' product
        /// lines and the add-in's log, which the command hands to its dialogs, are registered beside its services.
        /// </summary>
        public static Result SetupActor(this CommandSetup.CommandServiceInitializer setup, ExternalCommandData commandData, UIDocument uiDocument,
            AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore settings, CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP configuration, bool checkBlocking)
        {
            Result result = setup.Initialize(commandData, uiDocument, settings, configuration, checkBlocking);
            if (result == Result.Succeeded)
            {
                ServiceContainer.Instance().Register(ContainerKeys.Default, typeof(Melvemex.Productline.Generator.ExistingElementStorage), new Melvemex.Productline.Generator.ExistingElementCheckStorage(new global::Storage.ExtendedDataStorage()));
                ServiceContainer.Instance().Register(ContainerKeys.Default, typeof(Melvemex.ILogger), Melvemex.Core.Runtime.Log.Instance);
            }
            return result;
        }
    }
}

namespace Melvemex.ProductLine.Commands
{
    public interface IDialogManager
    {
        bool ShowDialog();
    }

    /// <summary>
    /// Opens the main form (DialogBase: sign-in, licence lock, the window manager's application view). Before it
    /// opens, the form's catalogue client is the web API client the setup registered, and its placer is built over
    /// the services the setup registered for the document.
    /// </summary>
    public class DialogManager : PlacerContracts.DialogBase, IDialogManager
    {
        private readonly Document document;
        private readonly string language;

        public DialogManager(Document document, CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager windowManager, Melvemex.Productline.Generator.ExistingElementStorage storage, string language)
        {
            this.document = document;
            this.language = language;
        }

        private static T Resolve<T>() => ServiceContainer.Instance().Resolve<T>(ContainerKeys.Default);

        protected override void PrepareDialog()
        {
            var webApiClient = Resolve<WebApiClients.IWebApiServiceClient>();
            ServiceContainer.Instance().Register(ContainerKeys.Default, typeof(Melvemex.PlPlacer.UIClient.BL.WebApiClient), webApiClient);
            var curveTypes = new Melvemex.RevitPLiP.Nodes.NodeCatalog(document, webApiClient, Resolve<RevitServices.IPipeTypeFactory>(), language);
            ServiceContainer.Instance().Register(ContainerKeys.Default, typeof(PlacerContracts.IContentPlacer), new RevitServices.ProductPlacer(document,
                Resolve<RevitServices.PlacedElementSelector>(), Resolve<RevitServices.IIdlingHandlerRegistry>(),
                Resolve<RevitServices.ITransitionReplacer>(), curveTypes, Resolve<FamilyTypeCreation.IFamilyTypeCreator>()));
        }

        protected override void InitializeDialog()
        {
        }
    }

    /// <summary>The command's body, run last by the command base: it opens the main form.</summary>
    public class InitializeProductAssembliesCommand : CommandServices.ICommandBody
    {
        private readonly IDialogManager dialogManager;

        public InitializeProductAssembliesCommand(Document document, RevitServices.PlacedElementSelector elementApi, RevitServices.IFamilyFileLoader familyLoader,
            RevitServices.IPipeTypeFactory repository, IDialogManager dialogManager, Melvemex.ILogger logger)
        {
            this.dialogManager = dialogManager;
        }

        public void Run() => dialogManager.ShowDialog();
    }
}
