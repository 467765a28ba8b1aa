/*
 * Runs a Revit external command that wires up node-solving and fitting-placement services for the
 * active document and then runs the command body. Execute forces TLS 1.2 for the process and lets
 * CommandServiceInitializer vet the call. It then builds objects for the active UIDocument and
 * registers each in the shared ServiceRegistry under one container key, so later resolutions can
 * find them. Order matters: the catalog is registered before the solver resolves it, and the
 * presenter, session and controller are built from objects made just before them. Any exception
 * goes to the exception policy and is reported as Failed, and the earlier protocol setting is
 * restored on every exit.
 */
using System;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using ApplicationCommand = CommandServices.GatedCommandBase;
using AppSettings = PlPlacer.Common.KeyValueSettings;
using CommandInitializer = CommandSetup.CommandServiceInitializer;
using HostEnvironment = CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP;
using ProjectSettings = AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore;
using IDocumentContext = CommandServices.IViewZoomService;
using DocumentContext = NodeSolverPlacement.ViewZoomService;
using IModelReader = NodeConnections.IConnectionBuilder;
using ModelReader = NodeConnections.ConnectionBuilder;
using INodeSolver = PlacerContracts.IContentPlacer;
using NodeConnectionSolver = RevitServices.ProductPlacer;
using NodeRuleSet = RevitServices.PlacedElementSelector;
using NodeGeometryService = RevitServices.IIdlingHandlerRegistry;
using NodeRepository = RevitServices.ITransitionReplacer;
using INodeCatalog = RevitServices.IFlowpathCurveTypeProvider;
using ProductDatabase = WebApiClients.IWebApiServiceClient;
using NodeTypeProvider = RevitServices.IPipeTypeFactory;
using Melvemex.RevitPLiP.Nodes;
using Melvemex.Platform.Diagnostics;
using ToleranceSettings = FamilyTypeCreation.IFamilyTypeCreator;
using INodeSolverPresenter = CommandServices.ISolutionFittingPlacer;
using NodeSolverPresenter = NodeSolverPlacement.SolutionFittingPlacer;
using ProjectStateManager = AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker;
using ServiceClientFactory = SignIn.ISignInSession;
using ServiceProxyFactory = KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM;
using AnalyticsClient = BrarivoPlPlacer.Regular.Release._2023._3._1._1.MelvemexAPIVirtual;
using IAnalyticsClient = NodeSolverServices.IVirtualNodeSolver;
using AnalyticsEnvironment = NodeSolverPlacement.ElementCheckoutValidator;
using MachineInfoProvider = PlPlacer.Worksharing.WorksharingManager;
using LicenseInfo = HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider;
using HttpClientWrapper = HttpHandlers.ProxyErrorHandler;
using RetryMessageHandler = HttpHandlers.ServiceErrorHandler;
using DefaultMessageHandler = HttpHandlers.InnerNetworkHandler;
using IPlacementSession = CommandServices.IFittingArticleProvider;
using PlacementSession = CommandServices.FittingArticleTransition;
using SelectionService = WebApiClients.IWebApiServiceClient;
using INodeSolverController = CommandServices.ICommandBody;
using NodeSolverController = NodeSolverPlacement.NodeSolutionHandler;
using UserContext = CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager;
using ExceptionLogger = ExceptionManagement.ExceptionPolicies;
using LoggerProvider = ServiceConnection.IExceptionPolicyConfigurator;
using Melvemex.RevitPLiP.Runtime;

namespace Melvemex.RevitPLiP.NodeSolver
{
	/// <summary>
	/// Manual transaction and regeneration modes mean Revit opens no transaction for this command,
	/// so any model change needs its own transaction.
	/// </summary>
	[Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
	[Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
	public class NodeSolverCommand : ApplicationCommand, Autodesk.Revit.UI.IExternalCommand
	{
		/// <summary>
		/// Computed once when the type is first used and passed to every Resolve and Register in
		/// this class, so services registered elsewhere are visible here only under this same key.
		/// </summary>
		private static readonly string ContainerKey = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);

		/// <summary>
		/// A non-blank PLIP2010Address setting always wins; only without it does the host
		/// environment pick the development or production address. The settings store gives the
		/// placer's web client its address by the same rule.
		/// </summary>
		internal static string GetServiceAddress()
		{
			// The host environment is resolved before the setting is read, so it must be
			// registered even when the setting alone decides the result.
			bool value = ServiceRegistry.Instance().Resolve<HostEnvironment>(ContainerKey).IsDevelopment();
			string text = AppSettings.GetInstance()["PLIP2010Address"];
			// Null, empty or whitespace-only values count as unset; a setting of three spaces, for
			// example, falls through to the environment check.
			if (!string.IsNullOrWhiteSpace(text))
			{
				return text;
			}
			else if (!value)
				return "https://ordering.example/OnlineService2";
			return "https://ordering-dev.example/OnlineService2";
		}

		public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
		{
			// Holds whatever protocol setting the process had before the command, whatever its
			// name says, so the finally block can put it back.
			var tls10SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol;
			try
			{
				// SecurityProtocol is static for the whole process, so this also affects every
				// other connection made in the Revit process until it is restored below.
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

				var uIDocument = commandData.Application.ActiveUIDocument;

				var projectSettings = ServiceRegistry.Instance().Resolve<ProjectSettings>(ContainerKey);
				var hostEnvironment = ServiceRegistry.Instance().Resolve<HostEnvironment>(ContainerKey);

				var commandInitializer = new CommandInitializer();
				// Runs before anything is registered; a result other than Succeeded is passed back
				// to Revit unchanged, and the finally block still restores the protocol.
				var initiationResult = commandInitializer.Initialize(commandData, uIDocument, projectSettings, hostEnvironment, true);
				if (initiationResult != Autodesk.Revit.UI.Result.Succeeded)
				{
					return initiationResult;
				}

				IDocumentContext documentContext = new DocumentContext(uIDocument);
				// Every lookup and registration uses the add-in's one container key, the key under which
				// the startup and the command setup register what this command resolves.
				ServiceRegistry.Instance().Register(ContainerKey, typeof(IDocumentContext), documentContext);

				IModelReader modelReader = new ModelReader(uIDocument.Document);
				ServiceRegistry.Instance().Register(ContainerKey, typeof(IModelReader), modelReader);

				var nodeRepository = ServiceRegistry.Instance().Resolve<NodeRepository>(ContainerKey);

				// The catalog takes the product database and type provider from the container and
				// the language from the user settings store; it must be registered before the
				// solver below resolves INodeCatalog.
				var nodeCatalog = new NodeCatalog(uIDocument.Document,
					ServiceRegistry.Instance().Resolve<ProductDatabase>(ContainerKey),
					ServiceRegistry.Instance().Resolve<NodeTypeProvider>(ContainerKey),
					ServiceRegistry.Instance().Resolve<ProjectSettings>(ContainerKey).Language);
				ServiceRegistry.Instance().Register(ContainerKey, typeof(INodeCatalog), nodeCatalog);

				CommandInitializer.RegisterPlacementServices(uIDocument.Document);

				// The solver itself is never registered; it reaches the container only inside the
				// presenter, which pairs it with the usage tracker.
				INodeSolver nodeSolver = new NodeConnectionSolver(uIDocument.Document,
					ServiceRegistry.Instance().Resolve<NodeRuleSet>(ContainerKey),
					ServiceRegistry.Instance().Resolve<NodeGeometryService>(ContainerKey),
					nodeRepository,
					ServiceRegistry.Instance().Resolve<INodeCatalog>(ContainerKey),
					ServiceRegistry.Instance().Resolve<ToleranceSettings>(ContainerKey));

				INodeSolverPresenter presenter = new NodeSolverPresenter(uIDocument.Document, nodeSolver,
					ServiceRegistry.Instance().Resolve<ProjectStateManager>(ContainerKey));
				ServiceRegistry.Instance().Register(ContainerKey, typeof(INodeSolverPresenter), presenter);

				var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
				var serviceClientFactory = ServiceRegistry.Instance().Resolve<ServiceClientFactory>(ContainerKey);
				var serviceProxyFactory = ServiceRegistry.Instance().Resolve<ServiceProxyFactory>(ContainerKey);

				// The HTTP pipeline is built inside out: DefaultMessageHandler innermost, wrapped
				// by RetryMessageHandler, then HttpClientWrapper, then the sign-in session's
				// authorization handler, and the result goes to the proxy factory.
				// GetServiceAddress supplies the endpoint, so the setting-or-environment rule
				// applies here too.
				var analyticsClient = new AnalyticsClient(hostEnvironment.AppName,
					typeof(NodeSolverCommand).FullName,
					version,
					GetServiceAddress(),
					"2.6.4",
					ServiceRegistry.Instance().Resolve<LicenseInfo>(ContainerKey),
					serviceProxyFactory.NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH(serviceClientFactory.CreateAuthorizationHandler(new HttpClientWrapper(new RetryMessageHandler(new DefaultMessageHandler())))),
					new AnalyticsEnvironment(new MachineInfoProvider()));

				// SelectionService and ProductDatabase alias the same interface, so this resolves
				// the same registration the catalog received.
				IPlacementSession placementSession = new PlacementSession(ServiceRegistry.Instance().Resolve<SelectionService>(ContainerKey));
				ServiceRegistry.Instance().Register(ContainerKey, typeof(IPlacementSession), placementSession);

				// The controller receives the exact instances created above rather than fresh
				// resolutions, so it works on the same document context, model reader, presenter
				// and session that are registered.
				ServiceRegistry.Instance().Register(ContainerKey, typeof(INodeSolverController), new NodeSolverController(
					ServiceRegistry.Instance().Resolve<UserContext>(ContainerKey),
					documentContext,
					modelReader,
					presenter,
					projectSettings,
					analyticsClient,
					placementSession,
					uIDocument));

				// Registered only after the controller is built; the controller gets the analytics
				// client through its constructor instead.
				ServiceRegistry.Instance().Register(ContainerKey, typeof(IAnalyticsClient), analyticsClient);

				// TryRunCommand comes from the base class; true maps to Succeeded and false to
				// Cancelled, and an exception thrown inside it lands in the catch below.
				return TryRunCommand() ? Autodesk.Revit.UI.Result.Succeeded : Autodesk.Revit.UI.Result.Cancelled;
			}
			catch (Exception ex)
			{
				// The policy configurator is resolved inside the handler, so it has to be
				// registered under the key; the message parameter is left untouched and Revit gets
				// Failed.
				ExceptionLogger.HandleException(ServiceRegistry.Instance().Resolve<LoggerProvider>(ContainerKey).GetPolicyName(), ex);
				return Autodesk.Revit.UI.Result.Failed;
			}
			finally
			{
				// Runs on success, early return and failure alike.
				System.Net.ServicePointManager.SecurityProtocol = tls10SecurityProtocol;
			}
		}

		protected override void BeginUsageTracking()
		{
			// The tracker is resolved on each call rather than cached, so it must be registered
			// under the key whenever this runs.
			ServiceRegistry.Instance().Resolve<ProjectStateManager>(ContainerKey).StartUsageTracking();
		}

		protected override void EndUsageTracking()
		{
			// Resolves the same tracker interface as BeginUsageTracking, so the pair acts on
			// whatever instance the container holds at each call.
			ServiceRegistry.Instance().Resolve<ProjectStateManager>(ContainerKey).StopUsageTracking();
		}

		public NodeSolverCommand()
		{
			// Runs whenever an instance is constructed, so before Execute can run on that
			// instance.
			ModuleInitializer.EnsureLoaded();
		}
	}
}
