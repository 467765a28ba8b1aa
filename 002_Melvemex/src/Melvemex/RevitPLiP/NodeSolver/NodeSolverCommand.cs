using System;
using Melvemex.RevitPLiP.Analytics;
using Melvemex.RevitPLiP.Communication;
using Melvemex.RevitPLiP.Communication.Http;
using Melvemex.RevitPLiP.Communication.Proxies;
using Melvemex.RevitPLiP.Configuration;
using Melvemex.RevitPLiP.Core;
using Melvemex.RevitPLiP.Core.Services;
using Melvemex.RevitPLiP.Hosting;
using Melvemex.RevitPLiP.Licensing;
using Melvemex.RevitPLiP.Logging;
using Melvemex.RevitPLiP.Logging.Management;
using Melvemex.RevitPLiP.Model;
using Melvemex.RevitPLiP.NodeSolver.Implementation;
using Melvemex.RevitPLiP.Nodes;
using Melvemex.RevitPLiP.Products;
using Melvemex.RevitPLiP.Projects;
using Melvemex.RevitPLiP.Runtime;
using Melvemex.RevitPLiP.Selection;
using Melvemex.RevitPLiP.Solving;
using Melvemex.RevitPLiP.Startup;
using Melvemex.RevitPLiP.SystemInfo;
using Melvemex.RevitPLiP.Units;

namespace Melvemex.RevitPLiP.NodeSolver
{
	[Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
	[Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
	public class NodeSolverCommand : ApplicationCommand, Autodesk.Revit.UI.IExternalCommand
	{
		/// <summary>
		/// A non-blank PLIP2010Address setting always wins; only without it does the host
		/// environment pick the development or production address.
		/// </summary>
		private static string GetServiceAddress()
		{
			bool value = ServiceRegistry.Instance().Resolve<HostEnvironment>(typeof(NodeSolverCommand).FullName).IsDevelopment();
			string text = AppSettings.Instance()["PLIP2010Address"];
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
			var tls10SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol;
			try
			{
				// ServicePointManager is global to the AppDomain, so this forces TLS 1.2 for every
				// connection opened while the command runs, including the analytics client built
				// below.
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

				var uIDocument = commandData.Application.ActiveUIDocument;

				var projectSettings = ServiceRegistry.Instance().Resolve<ProjectSettings>(typeof(NodeSolverCommand).FullName);
				var hostEnvironment = ServiceRegistry.Instance().Resolve<HostEnvironment>(typeof(NodeSolverCommand).FullName);

				var commandInitializer = new CommandInitializer();
				// Any result other than Succeeded, such as Cancelled or Failed, is handed straight
				// to Revit and nothing below is registered.
				var initiationResult = commandInitializer.Initialize(commandData, uIDocument, projectSettings, hostEnvironment, true);
				if (initiationResult != Autodesk.Revit.UI.Result.Succeeded)
				{
					return initiationResult;
				}

				IDocumentContext documentContext = new DocumentContext(uIDocument);
				// Each registration is keyed by this command's full type name, so these services
				// live alongside those of other commands in the shared registry.
				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(IDocumentContext), documentContext);

				IModelReader modelReader = new ModelReader(uIDocument.Document);
				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(IModelReader), modelReader);

				var nodeRepository = ServiceRegistry.Instance().Resolve<NodeRepository>(typeof(NodeSolverCommand).FullName);

				var nodeCatalog = new NodeCatalog(uIDocument.Document,
					ServiceRegistry.Instance().Resolve<ProductDatabase>(typeof(NodeSolverCommand).FullName),
					ServiceRegistry.Instance().Resolve<NodeTypeProvider>(typeof(NodeSolverCommand).FullName),
					ServiceRegistry.Instance().Resolve<ProjectSettings>(typeof(NodeSolverCommand).FullName).Language);
				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(INodeCatalog), nodeCatalog);

				// Runs after the catalog is registered and before the solver is built, so anything
				// the solver resolves sees the prepared document.
				CommandInitializer.Prepare(uIDocument.Document);

				INodeSolver nodeSolver = new NodeConnectionSolver(uIDocument.Document,
					ServiceRegistry.Instance().Resolve<NodeRuleSet>(typeof(NodeSolverCommand).FullName),
					ServiceRegistry.Instance().Resolve<NodeGeometryService>(typeof(NodeSolverCommand).FullName),
					nodeRepository,
					ServiceRegistry.Instance().Resolve<INodeCatalog>(typeof(NodeSolverCommand).FullName),
					ServiceRegistry.Instance().Resolve<ToleranceSettings>(typeof(NodeSolverCommand).FullName));

				INodeSolverPresenter presenter = new NodeSolverPresenter(uIDocument.Document, nodeSolver,
					ServiceRegistry.Instance().Resolve<ProjectStateManager>(typeof(NodeSolverCommand).FullName));
				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(INodeSolverPresenter), presenter);

				// The file version of this assembly is reported to analytics; the fixed "2.6.4"
				// passed beside it is a separate value.
				var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
				var serviceClientFactory = ServiceRegistry.Instance().Resolve<ServiceClientFactory>(typeof(NodeSolverCommand).FullName);
				var serviceProxyFactory = ServiceRegistry.Instance().Resolve<ServiceProxyFactory>(typeof(NodeSolverCommand).FullName);

				var analyticsClient = new AnalyticsClient(hostEnvironment.GetProductName(),
					typeof(NodeSolverCommand).FullName,
					version,
					GetServiceAddress(),
					"2.6.4",
					ServiceRegistry.Instance().Resolve<LicenseInfo>(typeof(NodeSolverCommand).FullName),
					serviceProxyFactory.CreateProxy(serviceClientFactory.CreateClient(new HttpClientWrapper(new RetryMessageHandler(new DefaultMessageHandler())))),
					new AnalyticsEnvironment(new MachineInfoProvider()));

				IPlacementSession placementSession = new PlacementSession(ServiceRegistry.Instance().Resolve<SelectionService>(typeof(NodeSolverCommand).FullName));
				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(IPlacementSession), placementSession);

				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(INodeSolverController), new NodeSolverController(
					ServiceRegistry.Instance().Resolve<UserContext>(typeof(NodeSolverCommand).FullName),
					documentContext,
					modelReader,
					presenter,
					projectSettings,
					analyticsClient,
					placementSession,
					uIDocument));

				// The analytics client is registered only after the controller that already holds
				// it, so a failure before this point leaves no client in the registry.
				ServiceRegistry.Instance().Register(typeof(NodeSolverCommand).FullName, typeof(IAnalyticsClient), analyticsClient);

				// A false result from RunCommand becomes Cancelled rather than Failed, so Revit
				// shows no error for it.
				return RunCommand() ? Autodesk.Revit.UI.Result.Succeeded : Autodesk.Revit.UI.Result.Cancelled;
			}
			catch (Exception ex)
			{
				// The logger is resolved inside the handler. If that resolve throws, the exception
				// leaves Execute and Failed is never returned, though the finally block still
				// runs.
				ExceptionLogger.Log(ServiceRegistry.Instance().Resolve<LoggerProvider>(typeof(NodeSolverCommand).FullName).GetLogger(), ex);
				return Autodesk.Revit.UI.Result.Failed;
			}
			finally
			{
				// Puts back the process-wide protocol setting captured before the try, so other
				// add-ins in the same Revit process see it unchanged whether the command succeeds,
				// cancels or throws.
				System.Net.ServicePointManager.SecurityProtocol = tls10SecurityProtocol;
			}
		}

		protected override void Attach()
		{
			ServiceRegistry.Instance().Resolve<ProjectStateManager>(typeof(NodeSolverCommand).FullName).Attach();
		}

		protected override void Detach()
		{
			ServiceRegistry.Instance().Resolve<ProjectStateManager>(typeof(NodeSolverCommand).FullName).Detach();
		}

		public NodeSolverCommand()
		{
			// Runs before Revit calls Execute, so the registry lookups inside it find their
			// module's services.
			ModuleInitializer.EnsureLoaded();
		}
	}
}
