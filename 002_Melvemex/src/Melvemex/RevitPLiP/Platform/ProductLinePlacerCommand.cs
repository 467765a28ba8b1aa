/*
 * A Revit external command that opens the product line placer. Execute switches the HTTPS security
 * protocol to TLS 1.2 for the length of the call and resolves user and application context from
 * the shared service container. It then lets the graphics manager set up the actor, registers a
 * dialog manager and an initialization command in that container, and runs the command through the
 * base class. Exceptions go to the product assembly exception handler. Usage tracking start and
 * stop both go through the container's tracker.
 */
using System;
using System.Net;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melvemex.Logging;
using Melvemex.Platform.Container;
using Melvemex.Platform.Diagnostics;
using Melvemex.Platform.Product;
using Melvemex.Platform.Services;
using Melvemex.Platform.Session;
using Melvemex.ProductLine.Commands;
using Melvemex.ProductLine.Placer.Graphics;
using Melvemex.Productline.Generator;
using Melvemex.Revit.Platform;
using ApplicationContext = CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP;
using IElementApi = RevitServices.PlacedElementSelector;
using IFamilyLoader = RevitServices.IFamilyFileLoader;
using IProductAssemblyRepository = RevitServices.IPipeTypeFactory;
using IProductInfo = ServiceConnection.IExceptionPolicyConfigurator;
using IProductLineCommand = CommandServices.ICommandBody;
using IUsageTracker = AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker;
using IWindowManager = CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager;
using ProductAssemblyGraphicsManager = CommandSetup.CommandServiceInitializer;
using UserData = AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore;

namespace Melvemex.RevitPLiP.Platform
{
    /// <summary>
    /// With manual transaction mode Revit opens no transaction for the command, so any model change
    /// must start its own.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ProductLinePlacerCommand : ExternalCommandBase, IExternalCommand {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result Execute( Autodesk.Revit.UI.ExternalCommandData commanddata, ref string message, Autodesk.Revit.DB.ElementSet elements )
        {
            // The current protocol setting is captured so the finally block can restore it on
            // every exit path, including the early return and the exception path.
            var tls12 = ServicePointManager.SecurityProtocol;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var ud = ServiceContainer.Instance().Resolve<UserData>( ContainerKeys.Default );
                var ac = ServiceContainer.Instance().Resolve<ApplicationContext>( ContainerKeys.Default );
                var d = commanddata.Application.ActiveUIDocument;
                Melvemex.Redist.Synchronization.Synchronization.SetInstanceIdentifier( ud.ProxyUserName, ud.GetTenantId() );
                var pagm = new ProductAssemblyGraphicsManager();
                var returnValue = pagm.SetupActor( commanddata, d, ud, ac, true );
                // Any setup result other than Succeeded, such as Cancelled or Failed, goes
                // straight back to Revit and nothing below runs.
                if( returnValue != Result.Succeeded )
                    return returnValue;
                // The dialog manager needs the Document, window manager and existing element
                // storage to be registered in the container by this point.
                var dialogManager = new DialogManager(
                    ServiceContainer.Instance().Resolve<Document>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<IWindowManager>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<ExistingElementStorage>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<UserData>( ContainerKeys.Default ).Language );
                // The dialog manager is registered before the initialization command is built
                // because that command resolves IDialogManager from the container.
                ServiceContainer.Instance().Register( ContainerKeys.Default, typeof( IDialogManager ), dialogManager );
                IProductLineCommand initCommand = new InitializeProductAssembliesCommand(
                    ServiceContainer.Instance().Resolve<Document>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<IElementApi>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<IFamilyLoader>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<IProductAssemblyRepository>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<IDialogManager>( ContainerKeys.Default ),
                    ServiceContainer.Instance().Resolve<ILogger>( ContainerKeys.Default ) );
                // Registering the command under IProductLineCommand lets code that resolves from
                // the container reach it through that interface.
                ServiceContainer.Instance().Register( ContainerKeys.Default, typeof( IProductLineCommand ), initCommand );
                // A true result from RunCommand maps to Succeeded and false maps to Cancelled.
                return RunCommand() ? Result.Succeeded : Result.Cancelled;
            }
            catch( Exception ex )
            {
                // The exception is passed with the product name to the handler and reported to
                // Revit as Failed; if resolving IProductInfo throws, that second exception leaves
                // the method.
                ProductAssemblyExceptionHandler.HandleException( ServiceContainer.Instance().Resolve<IProductInfo>( ContainerKeys.Default ).GetProductName(), ex );
                return Result.Failed;
            }
            finally
            {
                ServicePointManager.SecurityProtocol = tls12;
            }
        }

        protected override void StartUsageTracking()
        {
            ServiceContainer.Instance().Resolve<IUsageTracker>( ContainerKeys.Default ).StartUsageTracking();
        }

        protected override void StopUsageTracking()
        {
            ServiceContainer.Instance().Resolve<IUsageTracker>( ContainerKeys.Default ).StopUsageTracking();
        }
    }
}
