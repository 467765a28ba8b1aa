namespace NodeSolverPlacement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Media.Media3D;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ALLanguageSystem;
    using Melvemex.Autorouting.TL;
    using Melvemex.NodeSolver.TransferLayer.DTO;
    using Melvemex.NodeSolver.TransferLayer.Enums;
    using Melvemex.PlPlacer.Shared.Enums;
    using Melvemex.PlPlacer.TransferLayer;

    /// <summary>
    /// Places fittings for the nodes reported through a callback, tracking how many nodes were
    /// handled and the combined X extent of the drawn node boxes.
    /// </summary>
    public class NodeSolutionHandler : CommandServices.ICommandBody
    {
        private readonly CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager m_SolutionChooser;
        private readonly CommandServices.IViewZoomService m_UserInterface;
        private readonly CommandServices.IFittingArticleProvider m_SolutionFamilies;
        private readonly CommandServices.ISolutionFittingPlacer m_ExtraSolutionFamilies;
        private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore m_ConnectorCache;
        private readonly NodeSolverServices.IVirtualNodeSolver m_BoundingBoxCalc;
        private readonly UIDocument m_UiDocument;
        private readonly NodeConnections.IConnectionBuilder m_DraftingViewHelper;

        /// <summary>
        /// Only the X component of these two points is compared when widening the overall extent,
        /// so Y and Z come from whichever node set the X bound.
        /// </summary>
        private XYZ minBoundingBox;
        private XYZ maxBoundingBox;
        private int addSolutionLineCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeSolutionHandler(CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager solutionChooser,
                                         CommandServices.IViewZoomService userInterface,
                                         NodeConnections.IConnectionBuilder draftingViewHelper,
                                         CommandServices.ISolutionFittingPlacer extraSolutionFamilies,
                                         AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore connectorCache,
                                         NodeSolverServices.IVirtualNodeSolver boundingBoxCalc,
                                         CommandServices.IFittingArticleProvider solutionFamilies,
                                         UIDocument uiDocument)
        {
            if (solutionChooser == null)
            {
                throw new ArgumentNullException(nameof(solutionChooser));
            }
            if (userInterface == null)
            {
                throw new ArgumentNullException(nameof(userInterface));
            }
            if (draftingViewHelper == null)
            {
                throw new ArgumentNullException(nameof(draftingViewHelper));
            }
            if (extraSolutionFamilies == null)
            {
                throw new ArgumentNullException(nameof(extraSolutionFamilies));
            }
            if (connectorCache == null)
            {
                throw new ArgumentNullException(nameof(connectorCache));
            }
            if (boundingBoxCalc == null)
            {
                throw new ArgumentNullException(nameof(boundingBoxCalc));
            }
            if (solutionFamilies == null)
            {
                throw new ArgumentNullException(nameof(solutionFamilies));
            }
            if ((object)uiDocument == null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            m_SolutionChooser = solutionChooser;
            m_UserInterface = userInterface;
            m_DraftingViewHelper = draftingViewHelper;
            m_SolutionFamilies = solutionFamilies;
            m_ExtraSolutionFamilies = extraSolutionFamilies;
            m_ConnectorCache = connectorCache;
            m_BoundingBoxCalc = boundingBoxCalc;
            m_UiDocument = uiDocument;

            // Seeded with extreme X values so the first drawn node box always replaces both
            // bounds; Y and Z start at zero.
            this.minBoundingBox = new XYZ(Double.MaxValue, 0, 0);
            this.maxBoundingBox = new XYZ(Double.MinValue, 0, 0);
            this.addSolutionLineCount = 0;
        }

        /// <summary>
        /// Method to place a solution chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Run()
        {
            // The calculator calls AddVirtualNodeSolution for each node, which updates the counter
            // and bounds used below.
            m_BoundingBoxCalc.HandleSolveVirtualNodesRequest(m_UiDocument, m_ConnectorCache.Language, m_ConnectorCache.Localization, AddVirtualNodeSolution);
            // The overall box is drawn only when more than one node was handled and at least one
            // node box was drawn, since a single node's box has already been drawn by the callback.
            if (addSolutionLineCount > 1 && minBoundingBox.X <= maxBoundingBox.X)
            {
                // Each corner is pushed out by 1 unit on every axis so the overall box encloses
                // the per-node boxes rather than coinciding with them.
                m_UserInterface.ZoomToArea(new System.Windows.Media.Media3D.Point3D(
                    minBoundingBox.X - 1, minBoundingBox.Y - 1, minBoundingBox.Z - 1),
                    new System.Windows.Media.Media3D.Point3D(maxBoundingBox.X + 1, maxBoundingBox.Y + 1, maxBoundingBox.Z + 1));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>> PreparePlaceholders(List<DTOSolutionFamilyInfo> solution)
        {
            List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>> placeholders =
              new List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>>();

            // One placeholder is produced per family in the solution, in the same order, each
            // paired with its family info.
            foreach (DTOSolutionFamilyInfo famInfo in solution)
            {
                Dictionary<SelectableProperty, string> selectableProperties = PrepareSelectableProperties(famInfo);

                DTOContentPlaceholder<TLOFittingFamilyInstanceContent> placeholder = m_SolutionFamilies
                    .GetArticles(famInfo.ProductLineId, NodeSolverMapping.NodeSolverEnumConverter.ToArticleCategory(famInfo.NodeSolverArticleCategory), selectableProperties);

                AddClockwiseAngle(placeholder, famInfo, placeholders);
            }
            return placeholders;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<SelectableProperty, string> PrepareSelectableProperties(DTOSolutionFamilyInfo famInfo)
        {
            Dictionary<SelectableProperty, string> selectableProperties =
              new Dictionary<SelectableProperty, string>(famInfo.SelectedValues.Count);
            foreach (KeyValuePair<NodeSolverSelectableProperty, string> pair in famInfo.SelectedValues)
            {
                selectableProperties.Add(NodeSolverMapping.NodeSolverEnumConverter.ToSelectableProperty(pair.Key), pair.Value);
            }
            return selectableProperties;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point3D[] GetBoundingBox(DTONode dtoNode, ref XYZ min, ref XYZ max)
        {
            // Returns null when fewer than two connector points exist, and then leaves min and max
            // untouched.
            List<XYZ> onlyUnbloatedConnectors = dtoNode.NodeLocation.Select(dtoNodeConnector => BrarivoPlPlacer.GeometryConverter.ToXyz(dtoNodeConnector.Origin)).ToList();

            if (onlyUnbloatedConnectors.Count < 2)
            {
                return null;
            }

            // The seeds come from the first two points, but the loop visits every point, so each
            // extreme ends at the true one whichever point seeded it.
            var minX = new XYZ(onlyUnbloatedConnectors[0].X, onlyUnbloatedConnectors[0].Y, onlyUnbloatedConnectors[0].Z);
            var currentMaxX = new XYZ(onlyUnbloatedConnectors[1].X, onlyUnbloatedConnectors[1].Y, onlyUnbloatedConnectors[1].Z);
            var maxY = new XYZ(onlyUnbloatedConnectors[0].X, onlyUnbloatedConnectors[0].Y, onlyUnbloatedConnectors[0].Z);
            var currentMinY = new XYZ(onlyUnbloatedConnectors[1].X, onlyUnbloatedConnectors[1].Y, onlyUnbloatedConnectors[1].Z);

            // Recalculate min and max points
            foreach (XYZ connector in onlyUnbloatedConnectors)
            {
                if (connector.X < minX.X)
                {
                    minX = connector;
                }
                if (connector.X > currentMaxX.X)
                {
                    currentMaxX = connector;
                }
                if (connector.Y < currentMinY.Y)
                {
                    currentMinY = connector;
                }
                if (connector.Y > maxY.Y)
                {
                    maxY = connector;
                }
            }

            // The result combines the X and Z of the lowest-X point with the lowest Y, and the X
            // and Z of the highest-X point with the highest Y. Z is therefore not the true Z
            // extreme. For example, points (0,5,1) and (4,2,3) give corners (0,2,1) and (4,5,3).
            minX = new XYZ(minX.X, currentMinY.Y, minX.Z);
            currentMaxX = new XYZ(currentMaxX.X, maxY.Y, currentMaxX.Z);

            // Only X decides whether the running bounds are replaced, and the whole corner is then
            // taken, including its Y and Z.
            if (currentMaxX.X > max.X)
            {
                max = currentMaxX;
            }
            if (minX.X < min.X)
            {
                min = minX;
            }

            return new[] { new Point3D(minX.X, minX.Y, minX.Z), new Point3D(currentMaxX.X, currentMaxX.Y, currentMaxX.Z) };
        }

        /// <summary>
        /// Handles the solutions found for a node and adds the chosen one.
        /// </summary>
        /// <param name="dtoVirtualNodeSolution">Solutions found for the node.</param>
        /// <param name="dtoNode">Node the fittings are placed at.</param>
        /// <param name="placeholderSelected">TRUE: the bounding box of the node is drawn.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddVirtualNodeSolution(DTOVirtualNodeSolution dtoVirtualNodeSolution, DTONode dtoNode, bool placeholderSelected)
        {
            // Counts every node reported, including nodes with no solutions and nodes where no box
            // is drawn.
            addSolutionLineCount++;
            if (placeholderSelected)
            {
                Point3D[] boundingBox = GetBoundingBox(dtoNode, ref minBoundingBox, ref maxBoundingBox);
                if (boundingBox != null)
                {
                    m_UserInterface.ZoomToArea(boundingBox[0], boundingBox[1]);
                }
            }

            // Solution handling below reads from the cache, so it has to be switched to this
            // node's localization first.
            m_ConnectorCache.SetLocalization(dtoVirtualNodeSolution.Localization);

            // With no solutions, the chooser is still called, presumably so the user is told about
            // the node, and nothing is placed.
            if (dtoVirtualNodeSolution.Solutions.Count == 0)
            {
                m_SolutionChooser.EvalView(dtoVirtualNodeSolution);

                return;
            }
            else if (dtoVirtualNodeSolution.Solutions.Count == 1)
            {
                // A node with int.MinValue as the element to replace has the drafting helper
                // handle it before placement. The Count check is always true in this branch.
                if (dtoNode.ElementIdToBeReplaced == int.MinValue &&
                  dtoVirtualNodeSolution.Solutions.Count > 0)
                {
                    m_DraftingViewHelper.PlaceNode(dtoNode);
                }

                // SingleOrDefault is safe here because the count is exactly one.
                List<DTOSolutionFamilyInfo> solution = dtoVirtualNodeSolution.Solutions.SingleOrDefault();

                List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>> placeholders =
                    PreparePlaceholders(solution);

                m_ExtraSolutionFamilies.PlaceSolution(dtoNode, placeholders);
            }
            else if (dtoVirtualNodeSolution.Solutions.Count > 1)
            {
                // With several solutions the user picks one. The result is wrapped in a new list
                // only to take it back out, so a null choice arrives here as null.
                List<DTOSolutionFamilyInfo> chosenSolution =
                  m_SolutionChooser.EvalView(dtoVirtualNodeSolution).SelectedSolution;
                List<DTOSolutionFamilyInfo> solution = (new DTOVirtualNodeSolution { Solutions = { chosenSolution } }.Solutions).FirstOrDefault();

                // A null choice means nothing is placed, and the drafting helper is not called
                // either.
                if (solution != null)
                {
                    List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>> placeholders =
                      PreparePlaceholders(solution);

                    if (dtoNode.ElementIdToBeReplaced == int.MinValue &&
                      dtoVirtualNodeSolution.Solutions.Count > 0)
                    {
                        m_DraftingViewHelper.PlaceNode(dtoNode);
                    }
                    m_ExtraSolutionFamilies.PlaceSolution(dtoNode, placeholders);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddClockwiseAngle(
          DTOContentPlaceholder<TLOFittingFamilyInstanceContent> placeholder, DTOSolutionFamilyInfo dtoSolFamilyInfo, 
          List<Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>> placeholders)
        {
          Guid clockwiseAngleParamGuid = new Guid(BuiltInParameter_MEPC.FITTING_COUPLING_CONCEPTUAL_FITTING_CLOCKWISE_ANGLE_PARAM_GUID);
          // Only fittings whose family schema matches the clockwise-angle conceptual fitting get
          // the angle. The null-conditional covers only Content; a null FittingFamilyContent would
          // still throw.
          if (placeholder.Content?.FittingFamilyContent.FamilyDefinition.MepSchemaElementDefinitionGuid == clockwiseAngleParamGuid)
          {
            Guid orientationParam = new Guid(BuiltInParameter_MEPC.FITTING_COUPLING_CONCEPTUAL_FITTING_CLOCKWISE_ANGLE_INST_PARAM_GUID);
            // The instance values are copied and the content is replaced with new content, rather
            // than the existing dictionary being changed in place. An existing angle value is
            // overwritten.
            Dictionary<Guid, object> oldFamilyInstanceValues = placeholder.Content.FamilyInstanceValues.ToDictionary(pair => pair.Key, pair => pair.Value);
            oldFamilyInstanceValues[orientationParam] = dtoSolFamilyInfo.Angle;
            placeholder.Content = new TLOFittingFamilyInstanceContent(placeholder.Content.FittingFamilyContent, oldFamilyInstanceValues);
          }

          // Every placeholder is added, whether or not the angle was applied.
          placeholders.Add(new Tuple<DTOSolutionFamilyInfo, DTOContentPlaceholder<TLOFittingFamilyInstanceContent>>(dtoSolFamilyInfo, placeholder));
        }
    }
}
