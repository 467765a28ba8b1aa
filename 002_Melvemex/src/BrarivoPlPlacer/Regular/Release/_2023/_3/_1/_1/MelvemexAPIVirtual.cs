using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Melvemex.NodeSolver.TransferLayer.DTO;
using Melvemex.NodeSolverCommon.Enums;
using Melvemex.SDK.Common.Webservices.DoubleLayerExchange.Wrapper;
using IUIFactory = HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider;
using INodeSolverWrapper = NodeSolverService.INodeSolverServiceClient;
using NodeSolverWrapper = NodeSolverService.NodeSolverServiceClient;
using WorksharingUtilsResolver = NodeSolverPlacement.ElementCheckoutValidator;
using ALDLXMLSystem.GeneratorSystem;
using SCUL.SystemComponent.Analytics;
using SCULGeneral.SystemComponent.Base;
using Melvemex.Tools.NSHelper.DataContracts.NAEntities;
using BrarivoPlPlacer.SharedFunctions;

namespace BrarivoPlPlacer.Regular.Release._2023._3._1._1
{
    /// <summary>
    /// The MelvemexAPIVirtual class. Invokes requests to the node solver API.
    /// </summary>
    /// <remarks>Extends MelvemexAPIBase.</remarks>
    public class MelvemexAPIVirtual : MelvemexAPIBase, NodeSolverServices.IVirtualNodeSolver
    {
        #region Private Fields

        /// <summary>
        /// These negative numbers are cast to built-in parameter values, so the parameters are
        /// addressed by value rather than by enum name.
        /// </summary>
        private const BuiltInParameter ProductLineFallbackParameter = (BuiltInParameter)(-1010109);
        private const BuiltInParameter TypeCommentsParameter = (BuiltInParameter)(-1010103);
        private const BuiltInParameter CurveLengthParameter = (BuiltInParameter)(-1004005);
        private const BuiltInParameter OwnerDiameterParameter = (BuiltInParameter)(-1140238);
        private const BuiltInParameter CompatibilityParameter = (BuiltInParameter)(-1114238);

        /// <summary>
        /// Sent along with every request to the API.
        /// </summary>
        private readonly DelegatingHandler authentication;

        /// <summary>
        /// Shows the dialogs to the user.
        /// </summary>
        private readonly IUIFactory uiFactory;

        /// <summary>
        /// Checks out elements in workshared documents. Optional.
        /// </summary>
        private readonly WorksharingUtilsResolver worksharingUtilsResolver;

        /// <summary>
        /// The document of the current selection.
        /// </summary>
        private Document document;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// A constructor that initializes the MelvemexAPIVirtual object.
        /// Also checks that all non-optional arguments are provided.
        /// </summary>
        /// <param name="title">The caption of the dialogs shown to the user.</param>
        /// <param name="login">Sent along in the requests.</param>
        /// <param name="content">Http request string content to be sent in the web request.</param>
        /// <param name="modulePath">The location of the current module.</param>
        /// <param name="module">The current module.</param>
        /// <param name="uiFactory">Shows the dialogs to the user.</param>
        /// <param name="auth">Sent along with every request.</param>
        /// <param name="worksharingUtilsResolver">Checks out elements in workshared documents.</param>
        /// <exception cref="ArgumentNullException">Gets thrown if the title, login, content, modulePath or module
        /// is null or white space, or if the uiFactory is null.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MelvemexAPIVirtual(string title, string login, string content, string modulePath, string module, IUIFactory uiFactory, DelegatingHandler auth, WorksharingUtilsResolver worksharingUtilsResolver = null)
        {
            // The title, login, content, module path, module and UI factory are required. The
            // authentication handler and the worksharing resolver may be null. A null resolver
            // turns off the checkout check in SolveVirtualNodes.
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362544));
            }

            if (string.IsNullOrWhiteSpace(login))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362582));
            }

            if (string.IsNullOrWhiteSpace(content))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362604));
            }

            if (string.IsNullOrWhiteSpace(modulePath))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(199938));
            }

            if (string.IsNullOrWhiteSpace(module))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362628));
            }

            if (uiFactory == null)
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(200020));
            }

            Title = title;
            Login = login;
            ModulePath = modulePath;
            Module = module;
            Content = content;
            this.uiFactory = uiFactory;
            authentication = auth;
            this.worksharingUtilsResolver = worksharingUtilsResolver;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// The content sent in the requests.
        /// </summary>
        public string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The module.
        /// </summary>
        public string Module
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The caption of the dialogs.
        /// </summary>
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The location of the module.
        /// </summary>
        public string ModulePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The login sent in the requests.
        /// </summary>
        public string Login
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Sends the chosen solution of a node to the API.
        /// </summary>
        /// <param name="moduleProduct">Contains information about which product needs to be used.</param>
        /// <param name="baseUrl">Which url to send requests to.</param>
        /// <param name="solution">The node together with its chosen solution.</param>
        /// <exception cref="ArgumentNullException">Gets thrown if the moduleProduct or baseUrl is null or white space,
        /// or if the solution is null.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleTransferSolutionRequest(string moduleProduct, string baseUrl, Tuple<DTONodeDefinition, DTOVirtualNodeSolution> solution)
        {
            if (string.IsNullOrWhiteSpace(moduleProduct))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(11228));
            }

            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362644));
            }

            if (solution == null)
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362678));
            }

            // A new wrapper is built for every transfer, from the values stored at construction.
            INodeSolverWrapper transferSolutionRequest = new NodeSolverWrapper(ModulePath, Login, Content, moduleProduct, baseUrl, Module, authentication);
            transferSolutionRequest.SubmitChosenSolution(solution);
        }

        /// <summary>
        /// Solves the virtual nodes of the currently selected elements.
        /// </summary>
        /// <param name="uiDocument">The document holding the selection.</param>
        /// <param name="moduleProduct">Contains information about which product needs to be used, i.e Nordic.</param>
        /// <param name="baseUrl">Which url to send requests to.</param>
        /// <returns>Returns a list of the virtual nodes with their solutions. Returns null if the selection
        /// could not be used or no virtual nodes were found.</returns>
        /// <exception cref="ArgumentNullException">Is thrown if uiDocument is null or
        /// moduleProduct or baseUrl is null or white space.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tuple<DTONode, DTOVirtualNodeSolution>> HandleSolveVirtualNodesRequest(UIDocument uiDocument, string moduleProduct, string baseUrl)
        {
            if (uiDocument is null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            if (string.IsNullOrWhiteSpace(moduleProduct))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(11228));
            }

            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362644));
            }

            // The document is stored in a field before any conversion. ConvertRevitElementToDto
            // and GetConnectorSizes read this field, so it must be set first. Each call overwrites
            // it with the document of the current selection.
            this.document = uiDocument.Document;

            // Get selected elements
            ICollection<ElementId> selectedElementIds = new FilteringSelection(uiDocument).GetSelectedElementsId(out FilteringSelection.EActionStatus filterStatus);
            // Elements are converted while the filter status is still unchecked. When the status
            // is not ok, the converted list is discarded and only the problem message is shown.
            var listreg = selectedElementIds.Select(elementId => uiDocument.Document.GetElement(elementId)).ToList();
            IList<DTORegister> listreg2 = ConvertRevitElementsToDto(listreg);

            // Any status other than ok ends the request here. Cancel ends it silently, and the
            // other statuses show a dialog. Callers then get null.
            if (filterStatus != FilteringSelection.EActionStatus.ActionStatusOk)
            {
                HandleSolvingVirtualNodesProblems(filterStatus, moduleProduct, null);
                return null;
            }

            // This hands over to the overload that takes converted elements. That overload repeats
            // the argument checks and solves without a callback.
            return HandleSolveVirtualNodesRequest(uiDocument, moduleProduct, baseUrl, listreg2);
        }

        /// <summary>
        /// Solves the virtual nodes of the currently selected elements and passes each solution to the callback.
        /// </summary>
        /// <param name="uiDocument">The document holding the selection.</param>
        /// <param name="moduleProduct">Contains information about which product needs to be used.</param>
        /// <param name="baseUrl">Which url to send requests to.</param>
        /// <param name="callBack">Invoked for every solved virtual node.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleSolveVirtualNodesRequest(UIDocument uiDocument, string moduleProduct, string baseUrl, Action<DTOVirtualNodeSolution, DTONode, bool> callBack)
        {
            if (uiDocument is null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            if (string.IsNullOrWhiteSpace(moduleProduct))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(11228));
            }

            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362644));
            }

            if (callBack == null)
            {
                throw new ArgumentNullException(nameof(callBack));
            }

            // The document is set before conversion for the same reason as in the other overload.
            this.document = uiDocument.Document;

            // Get selected elements
            ICollection<ElementId> selectedElementIds = new FilteringSelection(uiDocument).GetSelectedElementsId(out FilteringSelection.EActionStatus filterStatus);
            var listreg = selectedElementIds.Select(elementId => uiDocument.Document.GetElement(elementId)).ToList();
            IList<DTORegister> listreg2 = ConvertRevitElementsToDto(listreg);

            if (filterStatus != FilteringSelection.EActionStatus.ActionStatusOk)
            {
                HandleSolvingVirtualNodesProblems(filterStatus, moduleProduct, null);
                return;
            }

            // With a callback, results reach the caller only through the callback. The return
            // value of SolveVirtualNodes is null here and is ignored.
            SolveVirtualNodes(uiDocument, moduleProduct, baseUrl, listreg2, callBack);
        }

        /// <summary>
        /// Converts a double from feet to millimeter.
        /// FeetToMillimeter.
        /// </summary>
        /// <param name="feet">Old value saved in feet.</param>
        /// <returns>Returns value in millimeter.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FeetToMillimeter(double feet)
        {
            // One foot is exactly 304.8 millimeters. For example, 0.5 ft becomes 152.4 mm.
            return feet * 304.8;
        }

        /// <summary>
        /// Solves the virtual nodes of the given converted elements.
        /// </summary>
        /// <param name="uiDocument">The document holding the elements.</param>
        /// <param name="moduleProduct">Contains information about which product needs to be used.</param>
        /// <param name="baseUrl">Which url to send requests to.</param>
        /// <param name="revitElements">The converted elements.</param>
        /// <returns>Returns a list of the virtual nodes with their solutions, or null if none were found.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Tuple<DTONode, DTOVirtualNodeSolution>> HandleSolveVirtualNodesRequest(UIDocument uiDocument, string moduleProduct, string baseUrl, IList<DTORegister> revitElements)
        {
            if (uiDocument == null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            if (string.IsNullOrWhiteSpace(moduleProduct))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(11228));
            }

            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(StringLocalizer.GetLocalizedString(362644));
            }

            if (revitElements == null)
            {
                throw new ArgumentNullException(nameof(revitElements));
            }

            // Start SolveVirtualNodes Request
            return SolveVirtualNodes(uiDocument, moduleProduct, baseUrl, revitElements, null);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This returns null when all of the node's elements could be checked out. Otherwise it
        /// returns the node paired with a locked solution that explains why.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Tuple<DTONode, DTOVirtualNodeSolution> CheckIfSomeNodesAreLocked(UIDocument uiDocument, DTONode virtualNode, string moduleProduct)
        {
            Tuple<DTONode, DTOVirtualNodeSolution> tuple = null;
            // The elements to check out are the owners of every node location. The element to be
            // replaced is added when present.
            List<int> list = virtualNode.NodeLocation.Select(x => x.OwnerElementId).ToList();

            // Only positive ids are added, so a zero or negative id means there is no element to
            // replace.
            if (virtualNode.ElementIdToBeReplaced > 0)
            {
                list.Add(virtualNode.ElementIdToBeReplaced);
            }

            // The resolver returns false when any element is held by another user. It then lists
            // those users in listUsers.
            if (!worksharingUtilsResolver.TryCheckoutElements(uiDocument.Document, list, out List<string> listUsers))
            {
                // The locked node is returned with the IsLocked flag and a readable reason, so it
                // is never sent to the solver.
                var reason = HandleElementCheckoutProblems(moduleProduct, listUsers);

                tuple = new Tuple<DTONode, DTOVirtualNodeSolution>(virtualNode, new DTOVirtualNodeSolution
                {
                    NodeSolverAccessFlag = new NodeSolverAccessFlag
                    {
                        AccessFlagEnum = Melvemex.NodeSolver.TransferLayer.Enums.NodeSolverAccessFlagEnum.IsLocked,
                        Reason = reason
                    }
                });
            }

            // Null means every element could be checked out, and the caller goes on to solve the
            // node.
            return tuple;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string HandleElementCheckoutProblems(string moduleProduct, List<string> listUsers)
        {
            string header = ModuleLanguage.GetText(moduleProduct, 1314062364);
            string footer = ModuleLanguage.GetText(moduleProduct, 1314062365);
            StringBuilder builder = new StringBuilder();

            // The message consists of the header, the footer, and then one user per line, with
            // every part ending in a newline. An empty user list leaves a trailing blank line.
            builder.Append(header);
            builder.Append("\n");
            builder.Append(footer);
            builder.Append("\n");
            builder.Append(string.Join("\n", listUsers));
            builder.Append("\n");

            return builder.ToString();
        }

        /// <summary>
        /// Converts a Revit connector to its transfer object.
        /// </summary>
        /// <param name="connector">The connector to be converted.</param>
        /// <param name="size">The nominal diameter and the diameter in millimeter of the connector.</param>
        /// <param name="ownerId">The id of the element owning the connector.</param>
        /// <returns>Returns the converted connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DTOConnector ConvertConnectorToDto(Connector connector, Tuple<int, double> size, int ownerId)
        {
            DTOConnector connectorDto = new DTOConnector();
            connectorDto.Id = connector.Id;
            // This returns the connector joined at the other end, or null when there is none.
            Connector connectedConnector = ConnectorHelper.GetConnectedConnector(connector, ConnectorType.End, true);
            // The connected element id is -1 when nothing is connected.
            connectorDto.ConnectedElementId = connectedConnector?.Owner.Id.IntegerValue ?? -1;
            connectorDto.OwnerElementId = ownerId;
            // The direction is the connector's local Z axis, normalized to unit length.
            connectorDto.Direction = GeometryConverter.ToDtoVector(connector.CoordinateSystem.BasisZ.Normalize());
            connectorDto.IsEnd = connector.ConnectorType == ConnectorType.End;
            connectorDto.Origin = GeometryConverter.ToDtoPoint(connector.Origin);
            connectorDto.NominalDiameter = size.Item1;

            // For round connectors, the diameter comes from the size read earlier, which is
            // already in millimeters. Shapes other than round and rectangular get neither a
            // diameter nor a width and height, and they keep the default connector type.
            if (connector.Shape == ConnectorProfileType.Round)
            {
                connectorDto.Diameter = size.Item2;
                connectorDto.ConnectorType = NSConnectorType.Round;
            }

            if (connector.Shape == ConnectorProfileType.Rectangular)
            {
                // Height and width are converted from feet to millimeters here.
                connectorDto.Height = FeetToMillimeter(connector.Height);
                connectorDto.Width = FeetToMillimeter(connector.Width);
                connectorDto.ConnectorType = NSConnectorType.Rectangular;
            }

            // The radius is passed on as Revit reports it, without conversion to millimeters.
            connectorDto.Radius = connector.Radius;

            // The connected connector id is looked up only when the connector reports that it is
            // connected. Otherwise it is -1, matching ConnectedElementId.
            if (connector.IsConnected)
            {
                Connector otherConnector = ConnectorHelper.GetConnectedConnector(connector, ConnectorType.End, true);
                connectorDto.ConnectedConnectorId = otherConnector?.Id ?? -1;
            }
            else
            {
                connectorDto.ConnectedConnectorId = -1;
            }

            return connectorDto;
        }

        /// <summary>
        /// Converts Revit elements to DTORegister objects.
        /// Method ConvertRevitElementsToDto.
        /// </summary>
        /// <param name="elements">Revit elements to be converted.</param>
        /// <returns>Return list of DTORegister.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<DTORegister> ConvertRevitElementsToDto(IList<Element> elements)
        {
            List<DTORegister> registers = new List<DTORegister>();

            foreach (Element element in elements)
            {
                DTORegister register = ConvertRevitElementToDto(element);
                registers.Add(register);
            }

            // This returns a new list holding the same registers.
            return new List<DTORegister>(registers);
        }

        /// <summary>
        /// Converts a Revit element with its connectors to a DTORegister.
        /// </summary>
        /// <param name="element">The element to be converted.</param>
        /// <returns>Returns the converted element.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DTORegister ConvertRevitElementToDto(Element element)
        {
            // The sizes are read from the element in the stored document field, so the field must
            // match the element's document.
            Dictionary<Connector, Tuple<int, double>> connectorSizes = GetConnectorSizes(document, element.Id);
            DTORegister register;

            // MEP curves (pipes and ducts) get a curve register that also carries length, end
            // points, diameter and direction. Everything else gets a plain register.
            if (element is MEPCurve)
            {
                register = new DTOCurveRegister();
            }
            else
            {
                register = new DTORegister();
            }

            register.Id = element.Id.IntegerValue;

            foreach (KeyValuePair<Connector, Tuple<int, double>> connectorSize in connectorSizes)
            {
                DTOConnector connectorDto = ConvertConnectorToDto(connectorSize.Key, connectorSize.Value, register.Id);
                register.Connectors.Add(connectorDto);
            }

            register.IsCompatible = IsCompatibleWithProduct(element);
            register.Id = element.Id.IntegerValue;

            Element elementType = document.GetElement(element.GetTypeId());
            // The parameter found by its localized name takes priority, and its value is stripped
            // of surrounding double quotes. The built-in parameter is read only when no parameter
            // has that name, and its value is left untrimmed.
            Parameter productLineParameter = elementType.LookupParameter(StringLocalizer.GetLocalizedString(362810));
            string productLine = productLineParameter == null
                ? elementType.get_Parameter(ProductLineFallbackParameter)?.AsString()
                : productLineParameter.AsString()?.Trim('"');
            register.ProductLine = productLine;

            string typeComments = elementType.get_Parameter(TypeCommentsParameter)?.AsString();
            register.TypeComments = typeComments;

            // Only curve registers reach this block.
            if (register is DTOCurveRegister curveRegister)
            {
                Parameter lengthParameter = ElementHelper.GetParameter(element, CurveLengthParameter);
                // The length is read in feet and converted to millimeters.
                curveRegister.Length = FeetToMillimeter(lengthParameter.AsDouble());
                Line line = GetLine(element as MEPCurve);
                if (line != null)
                {
                    curveRegister.StartPoint = GeometryConverter.ToDtoPoint(line.GetEndPoint(0));
                    curveRegister.EndPoint = GeometryConverter.ToDtoPoint(line.GetEndPoint(1));
                }
                // The diameter is read in feet and converted to millimeters, as the length is.
                curveRegister.Diameter = FeetToMillimeter((element as MEPCurve).Diameter);
                if (line != null)
                {
                    curveRegister.Direction = GeometryConverter.ToDtoVector(line.Direction);
                }
            }

            return register;
        }

        /// <summary>
        /// Gets the bound line of a curve element.
        /// </summary>
        /// <param name="curve">The curve element.</param>
        /// <returns>Returns the line, or null if the element has no bound line.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Line GetLine(MEPCurve curve)
        {
            // Only straight, bound location curves are accepted. Arcs, unbound lines and elements
            // without a location curve give null.
            Line line = (curve?.Location as LocationCurve)?.Curve as Line;

            if (line == null)
            {
                return null;
            }

            if (!line.IsBound)
            {
                return null;
            }

            return line;
        }

        /// <summary>
        /// Collects the nominal diameter and the diameter in millimeter of every connector of an element.
        /// Fittings only report their round connectors.
        /// </summary>
        /// <param name="document">The document holding the element.</param>
        /// <param name="elementId">The id of the element.</param>
        /// <returns>Returns the sizes per connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<Connector, Tuple<int, double>> GetConnectorSizes(Document document, ElementId elementId)
        {
            Dictionary<Connector, Tuple<int, double>> connectorSizes = new Dictionary<Connector, Tuple<int, double>>();
            Element element = document.GetElement(elementId);
            ConnectorManager connectorManager = ElementHelper.GetConnectorManager(element);
            FamilyInstance familyInstance = document.GetElement(elementId) as FamilyInstance;
            // The value int.MinValue marks a nominal diameter that was never read. Non-fitting
            // elements always report it. In fittings, nominalDiameter and diameter carry over from
            // one connector to the next, because they are passed by ref and are not reset.
            int nominalDiameter = int.MinValue;
            double diameter = 0d;

            if (connectorManager == null)
            {
                return connectorSizes;
            }

            // Family instances, such as fittings, take their sizes from named parameters chosen by
            // connector direction. Other elements take them from the owner's diameter parameter or
            // from the connector radius.
            if (familyInstance != null)
            {
                // The connector direction is mapped into the family's local coordinates, so the
                // side can be told apart whatever the rotation of the instance.
                Transform inverse = familyInstance.GetTransform().Inverse;

                foreach (Connector connector in connectorManager.Connectors)
                {
                    // Only round connectors of family instances are recorded.
                    if (connector.Shape != ConnectorProfileType.Round)
                    {
                        continue;
                    }

                    XYZ localDirection = inverse.OfVector(connector.CoordinateSystem.BasisZ.Normalize());

                    // A connector pointing along local -X reads the first set of parameter names.
                    if (localDirection.IsAlmostEqualTo(new XYZ(-1d, 0d, 0d)))
                    {
                        ReadRoundConnectorSize(element, connector, 362838, 362846, 362856, ref nominalDiameter, ref diameter);
                    }
                    else if (connectorManager.Connectors.Size == 2 || localDirection.IsAlmostEqualTo(new XYZ(1d, 0d, 0d)))
                    {
                        ReadRoundConnectorSize(element, connector, 362894, 362902, 362912, ref nominalDiameter, ref diameter);
                    }
                    else if (localDirection.Y > 0d)
                    {
                        ReadRoundConnectorSize(element, connector, 362950, 362958, 362968, ref nominalDiameter, ref diameter);
                    }
                    else if (localDirection.Y < 0d)
                    {
                        ReadRoundConnectorSize(element, connector, 363006, 363014, 363024, ref nominalDiameter, ref diameter);
                    }

                    connectorSizes.Add(connector, Tuple.Create(nominalDiameter, diameter));
                }
            }
            else
            {
                foreach (Connector connector in connectorManager.Connectors)
                {
                    // The owner's diameter parameter applies to every connector of the element.
                    // Without it, the diameter is twice the connector radius. For example, a
                    // radius of 0.25 ft gives 0.5 ft, which is 152.4 mm.
                    Parameter diameterParameter = connector.Owner.get_Parameter(OwnerDiameterParameter);

                    if (diameterParameter != null)
                    {
                        diameter = FeetToMillimeter(diameterParameter.AsDouble());
                    }
                    else
                    {
                        diameter = FeetToMillimeter(connector.Radius * 2d);
                    }

                    connectorSizes.Add(connector, Tuple.Create(nominalDiameter, diameter));
                }
            }

            return connectorSizes;
        }

        /// <summary>
        /// Reads the size of a round fitting connector from the fitting's parameters.
        /// Falls back to the connector radius when no nominal diameter parameter exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadRoundConnectorSize(Element element, Connector connector, int diameterNameId, int nominalNameId, int alternativeNominalNameId, ref int nominalDiameter, ref double diameter)
        {
            Parameter diameterParameter = element.LookupParameter(StringLocalizer.GetLocalizedString(diameterNameId));
            // A missing diameter parameter gives 0, which may later be replaced by the
            // radius-based value.
            diameter = diameterParameter != null ? FeetToMillimeter(diameterParameter.AsDouble()) : 0d;
            Parameter nominalParameter = element.LookupParameter(StringLocalizer.GetLocalizedString(nominalNameId));

            // The primary nominal name wins. The alternative name is tried only when the primary
            // one is missing.
            if (nominalParameter != null)
            {
                nominalDiameter = nominalParameter.AsInteger();
                return;
            }

            nominalParameter = element.LookupParameter(StringLocalizer.GetLocalizedString(alternativeNominalNameId));

            if (nominalParameter != null)
            {
                nominalDiameter = nominalParameter.AsInteger();
            }
            else
            {
                // When neither nominal parameter exists, the diameter comes from the connector
                // radius, overriding the parameter value read above. The nominal diameter keeps
                // its previous value.
                diameter = FeetToMillimeter(connector.Radius * 2d);
            }
        }

        /// <summary>
        /// Maps all needed values from DTONodeSolverTrackingInfo.
        /// </summary>
        /// <param name="solution">All information about the final solution.</param>
        /// <returns>Returns list of mapped DTONodeSolverTrackingInfo.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<DTONodeSolverTrackingInfo> GetInformationFromDTONodeSolverTrackingInfo(DTOVirtualNodeSolution solution)
        {
            var trackingInfo = new List<DTONodeSolverTrackingInfo>();

            foreach (List<DTOSolutionFamilyInfo> dtoSolutionList in solution.Solutions)
            {
                foreach (DTOSolutionFamilyInfo dtoSolutionFamilyInfo in dtoSolutionList)
                {
                    DTONodeSolverTrackingInfo dtoNodeSolverTrackingInfo = dtoSolutionFamilyInfo.TrackingInfo;

                    // Add DTONodeSolverTrackingInfo to InfoHolderList
                    trackingInfo.Add(dtoNodeSolverTrackingInfo);
                }
            }

            return trackingInfo;
        }

        /// <summary>
        /// Checks if element can be connected or not.
        /// </summary>
        /// <param name="element">Element to be checked.</param>
        /// <returns>Returns true if element can be connected, else false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCompatibleWithProduct(Element element)
        {
            Parameter brarivoFixtureProperty = ElementHelper.GetParameter(element, CompatibilityParameter) ?? ElementHelper.LookupSharedParameter(element, ProductParameters.Compatibility.GetName());
            // The element is compatible only when the parameter exists and is a Yes/No parameter.
            // An unset value counts as compatible, and a set value counts only when it is 1.
            return brarivoFixtureProperty != null && brarivoFixtureProperty.Definition.ParameterType == ParameterType.YesNo && (!brarivoFixtureProperty.HasValue || brarivoFixtureProperty.HasValue && brarivoFixtureProperty.AsInteger() == 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Tuple<DTONode, DTOVirtualNodeSolution>> SolveVirtualNodes(UIDocument uiDocument, string moduleProduct, string baseUrl, IList<DTORegister> revitElements, Action<DTOVirtualNodeSolution, DTONode, bool> callBack = null)
        {
            // Start SolveVirtualNodes Request
            IDoubleLayerExchangeWrapper solveVirtualNodesRequest = new DoubleLayerExchangeWrapper(new DoubleLayerExchangeClient());
            // The register call turns the converted elements into virtual nodes, one per joint.
            IList<DTONode> virtualNodes = solveVirtualNodesRequest.HandleRegisterToVirtualNodes(revitElements);

            // A wrapper failure is reported as a too-large-distance problem only when no nodes
            // came back. When nodes came back despite a failure, they are still solved.
            if (solveVirtualNodesRequest.HasWrapperFailed() && virtualNodes.Count == 0)
            {
                solveVirtualNodesRequest.Html(value: false);
                HandleSolvingVirtualNodesProblems(FilteringSelection.EActionStatus.ActionStatusTooLargeDistance, moduleProduct, solveVirtualNodesRequest);
                return null;
            }

            // An empty result without a failure means the selection contained no joints.
            if (virtualNodes.Count == 0)
            {
                HandleSolvingVirtualNodesProblems(FilteringSelection.EActionStatus.ActionStatusNoVirtualNodesSelected, moduleProduct, null);
                return null;
            }

            // One solver wrapper is reused for every node in this request.
            INodeSolverWrapper solveVirtualNodesForRevitElementsRequest = new NodeSolverWrapper(ModulePath, Login, Content, moduleProduct, baseUrl, Module, authentication);

            // The result list is created only without a callback. With a callback, null is
            // returned after all nodes are handled.
            List<Tuple<DTONode, DTOVirtualNodeSolution>> tuple = null;
            if(callBack == null)
            {
                tuple = new List<Tuple<DTONode, DTOVirtualNodeSolution>>();
            }

            foreach (DTONode virtualNode in virtualNodes)
            {
                // Each node is sent on its own, so a locked or failing node does not hold back the
                // others. First() relies on the solver returning at least one result per request.
                List<DTONode> virtualNodesList = new List<DTONode>
                {
                    virtualNode
                };

                Tuple<DTONode, DTOVirtualNodeSolution> lockedResult = null;

                // Check if the Revit elements of the node are already checked out by other users
                if (worksharingUtilsResolver != null)
                {
                    lockedResult = CheckIfSomeNodesAreLocked(uiDocument, virtualNode, moduleProduct);
                }

                if (lockedResult == null)
                {
                    lockedResult = solveVirtualNodesForRevitElementsRequest.Run(virtualNodesList).First();
                }

                if(callBack != null)
                {
                    // The third argument is true when the selection produced more than one node.
                    callBack(lockedResult.Item2, lockedResult.Item1, virtualNodes.Count > 1);
                }

                tuple?.Add(lockedResult);
            }

            return tuple;
        }

        /// <summary>
        /// Shows the message that belongs to a problem with the selection or the virtual nodes.
        /// Does nothing if the status is ok or cancel.
        /// </summary>
        /// <param name="status">The status of the current action.</param>
        /// <param name="module">The current module product, used to look up the message.</param>
        /// <param name="callingWrapper">The wrapper that reported the problem, if any.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSolvingVirtualNodesProblems(FilteringSelection.EActionStatus status, string module, IDoubleLayerExchangeWrapper callingWrapper = null)
        {
            // Cancel (exit workflow) if status is cancel
            if (status == FilteringSelection.EActionStatus.ActionStatusOk || status == FilteringSelection.EActionStatus.ActionStatusCancel)
            {
                return;
            }

            switch (status)
            {
                case FilteringSelection.EActionStatus.ActionStatusView3D:
                    uiFactory.ShowMessageBox(ModuleLanguage.GetText(module, 1314062337), Title, MessageBoxButton.OK, MessageBoxImage.None);
                    break;
                case FilteringSelection.EActionStatus.ActionStatusWrongView:
                    uiFactory.ShowMessageBox(ModuleLanguage.GetText(module, 1314062338), Title, MessageBoxButton.OK, MessageBoxImage.None);
                    break;
                case FilteringSelection.EActionStatus.ActionStatusNoVirtualNodesSelected:
                    uiFactory.ShowMessageBox(ModuleLanguage.GetText(module, 1314062339), Title, MessageBoxButton.OK, MessageBoxImage.None);
                    break;
                case FilteringSelection.EActionStatus.ActionStatusTooLargeDistance:
                    uiFactory.ShowMessageBox(ModuleLanguage.GetText(module, 1314062340), Title, MessageBoxButton.OK, MessageBoxImage.None);
                    // The wrapper passed in is switched off here as well, after the message is
                    // shown.
                    callingWrapper?.Html(value: false);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        #endregion Private Methods
    }
}
