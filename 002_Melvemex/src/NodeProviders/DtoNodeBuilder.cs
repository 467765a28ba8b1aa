using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CurveSplitting;
using NodeSolverModel;
using Melvemex.NodeSolver.TransferLayer.DTO;
using Melvemex.NodeSolverCommon.Enums;

namespace NodeProviders {
    public class DtoNodeBuilder : INodeBuilder {
        readonly ICurveSplitter _SettingsManager;
        bool _IsliteralConnectNodeRequired;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DtoNodeBuilder (ICurveSplitter a) {
            // The settings manager is needed later to resolve connector pairs for bridge nodes, so
            // it is rejected here rather than failing there.
            if (ReferenceEquals (a, null)) {
                throw new ArgumentNullException (MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG (363508));
            }
            _SettingsManager = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLiteralConnectNodeRequired () {
            return _IsliteralConnectNodeRequired;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLiteralConnectNodeRequired (bool a) {
            _IsliteralConnectNodeRequired = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<DTONode> CreateDtoNodes (ICollection<NSElement> a) {
            // Null or empty input yields an empty list, never null.
            if (a == null || a.Count == 0) {
                return new List<DTONode> (0);
            }

            var pathDefinitionDtoNodes = new List<DTONode> ();
            var map = CreateBridgeNode (a);

            // A bridge node replaces all owner and flow-path nodes; both sets are built only when
            // no bridge forms.
            if (map != null) {
                pathDefinitionDtoNodes.Add (map);
            } else {
                var ownerNodes = CreateOwnerNodes (a);
                if (ownerNodes != null) pathDefinitionDtoNodes.AddRange (ownerNodes);
                var flowPathNodes = CreateFlowPathNodes (a, false);
                if (flowPathNodes != null) pathDefinitionDtoNodes.AddRange (flowPathNodes);
            }
            return pathDefinitionDtoNodes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<NSConnector> GetDisconnectedConnectors (ICollection<NSElement> nsElements) {
            var allNsFlowPathDefinitionConnectors = new List<NSConnector> ();

            foreach (var nse in nsElements) {
                foreach (var conn in nse.GetConnectors ()) {
                    // Only connectors passing both checks are collected, the first value having to
                    // be negative.
                    if (conn.GetConnectedConnectorId () < 0 && conn.IsUsed ()) {
                        allNsFlowPathDefinitionConnectors.Add (conn);
                    }
                }
            }
            return allNsFlowPathDefinitionConnectors;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<List<NSConnector>> GetSingleFlowPaths (List<NSElement> nsElements, List<NSConnector> NsFlowPathDefinitionConnectors, Int32 Count) {
            //  handle duplicates
            var allsingleNSFlowpath = new List<List<NSConnector>> ();

            for (int i = 0; i < NsFlowPathDefinitionConnectors.Count; i++) {
                var disconnectedConnector = NsFlowPathDefinitionConnectors[i];
                var singleNsFlowPath = new List<NSConnector> ();
                // A connector whose origin equals a node already in a stored path starts no new
                // path. This stops the same junction being emitted twice from either end.
                if ((from sublist in allsingleNSFlowpath
                     from node in sublist
                     where NodeSolverGeometry.ToleranceChecks.IsAlmostEqual (node.GetOrigin (), disconnectedConnector.GetOrigin ())
                     select node).FirstOrDefault () == null) {
                    singleNsFlowPath.Add (disconnectedConnector);
                    // Only later indices are scanned, so each unordered pair is compared once.
                    // Earlier connectors reach this one through their own outer pass.
                    for (int j = i + 1; j < NsFlowPathDefinitionConnectors.Count; j++) {
                        var secondNsDisconnectedConnector = NsFlowPathDefinitionConnectors[j];

                        // The | is a non-short-circuit OR, so the call always runs and sets
                        // colinear before it is read; a pair qualifies when that call returns true
                        // or reports the two as colinear. Pairs with the same owner or equal
                        // directions are never joined.
                        if (secondNsDisconnectedConnector.GetOwnerElementId () != disconnectedConnector.GetOwnerElementId () && !NodeSolverGeometry.ToleranceChecks.IsAlmostEqual (secondNsDisconnectedConnector.GetDirection (), disconnectedConnector.GetDirection ()) && PlPlacer.Geometry.LineExtension.IsNotAlignedWith (disconnectedConnector, secondNsDisconnectedConnector, out bool colinear) | colinear) {
                            // Too far apart: only the connect-node flag is set; the connector is
                            // not added to this path. The flag is never reset in this class, so it
                            // stays true for later calls until set again.
                            if (NodeSolverGeometry.ToleranceChecks.Distance (disconnectedConnector.GetOrigin (), secondNsDisconnectedConnector.GetOrigin ()) > GetMaximumConnectionDistance (disconnectedConnector, secondNsDisconnectedConnector)) {
                                SetLiteralConnectNodeRequired (true);
                            } else if (!singleNsFlowPath.Contains (secondNsDisconnectedConnector) && !HasBetterSameOwnerConnector (singleNsFlowPath, secondNsDisconnectedConnector) && !HasBetterSameDirectionConnector (singleNsFlowPath, secondNsDisconnectedConnector))
                                singleNsFlowPath.Add (secondNsDisconnectedConnector);
                        }
                    }

                    // A single connector is not a flow path and is dropped. Paths touching an
                    // element from nsElements are also not stored here.
                    if (singleNsFlowPath.Count > 1) {
                        var isCorrespondingParentNOde = false;

                        foreach (var nsconn in singleNsFlowPath) {
                            if (nsElements.FirstOrDefault (e => e.Id == nsconn.GetOwnerElementId ()) != null) {
                                isCorrespondingParentNOde = true;
                                break;
                            }
                        }

                        if (!isCorrespondingParentNOde) {
                            // A path whose connectors all belong to non-matching owners may
                            // overlap one already stored. The longer of the two is kept; on equal
                            // length the earlier one stays.
                            var ToBeReplacedList = allsingleNSFlowpath.FirstOrDefault (sublist => sublist.Any (c => singleNsFlowPath.Any (s => ReferenceEquals (s, c))));
                            if (ToBeReplacedList != null) {
                                if (ToBeReplacedList.Count < singleNsFlowPath.Count) {
                                    allsingleNSFlowpath.Remove (ToBeReplacedList);
                                    allsingleNSFlowpath.Add (singleNsFlowPath);
                                }
                            } else
                                allsingleNSFlowpath.Add (singleNsFlowPath);
                        }
                    }
                }
            }

            // Null signals that the found paths do not match the expected connector count. Callers
            // treat it as no result, not as an empty one.
            return !HasUnexpectedFlowPaths (Count, allsingleNSFlowpath) ? allsingleNSFlowpath : null;
        }

        /// <summary>
        /// Checks whether the flow path already holds a connector with the same direction.
        /// If the new connector lies closer to the rest of the path, the existing one is removed;
        /// otherwise the new connector is to be skipped.
        /// </summary>
        /// <param name="a"> The connectors of the flow path </param>
        /// <param name="b"> The one being compared with </param>
        /// <returns> True if the new connector is to be skipped </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool HasBetterSameDirectionConnector (List<NSConnector> a, NSConnector b) {
            // are there any with the same direction
            var sameDirectionAsSecondNsDisconnectedConnector = a.FirstOrDefault (c => NodeSolverGeometry.ToleranceChecks.IsAlmostEqual (c.GetDirection (), b.GetDirection ()));

            if (sameDirectionAsSecondNsDisconnectedConnector != null) {
                // get a connector with another direction
                var otherNode = a.FirstOrDefault (c => !NodeSolverGeometry.ToleranceChecks.IsAlmostEqual (c.GetDirection (), b.GetDirection ()));
                // otherNode is the first connector with a different direction. Distances are
                // measured from it to decide which of the two same-direction connectors is nearer
                // the rest of the path.
                var distanceOtherToSame = NodeSolverGeometry.ToleranceChecks.Distance (otherNode.GetOrigin (), sameDirectionAsSecondNsDisconnectedConnector.GetOrigin ());
                var distanceOtherToSecond = NodeSolverGeometry.ToleranceChecks.Distance (otherNode.GetOrigin (), b.GetOrigin ());

                // Ties keep the existing connector and skip the new one. Removing from the list
                // here changes the path the caller is still building.
                if (distanceOtherToSame > distanceOtherToSecond)
                    a.Remove (sameDirectionAsSecondNsDisconnectedConnector);
                else
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the flow path already holds a connector of the same owner element.
        /// If the new connector lies closer to the rest of the path, the existing one is removed;
        /// otherwise the new connector is to be skipped.
        /// </summary>
        /// <param name="a"> The connectors of the flow path </param>
        /// <param name="b"> The one being compared with </param>
        /// <returns> True if the new connector is to be skipped </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool HasBetterSameOwnerConnector (List<NSConnector> a, NSConnector b) {
            var sameParentAsSecondNsDisconnectedConnector = a.FirstOrDefault (c => c.GetOwnerElementId () == b.GetOwnerElementId ());

            if (sameParentAsSecondNsDisconnectedConnector != null) {
                // otherNode is the first connector of a different owner, used as the reference
                // point for the distance comparison.
                var otherNode = a.FirstOrDefault (c => c.GetOwnerElementId () != sameParentAsSecondNsDisconnectedConnector.GetOwnerElementId ());
                var distanceOtherToSame = NodeSolverGeometry.ToleranceChecks.Distance (otherNode.GetOrigin (), sameParentAsSecondNsDisconnectedConnector.GetOrigin ());
                var distanceOtherToSecond = NodeSolverGeometry.ToleranceChecks.Distance (otherNode.GetOrigin (), b.GetOrigin ());

                // Same tie rule as the direction check: on equal distance the connector already in
                // the path wins.
                if (distanceOtherToSame > distanceOtherToSecond)
                    a.Remove (sameParentAsSecondNsDisconnectedConnector);
                else
                    return true;
            }

            return false;
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        static bool HasUnexpectedFlowPaths (Int32 a, List<List<NSConnector>> b) {
            // a specific amount of connectors was expected but more than one flow path was found,
            // or the single flow path found holds a different amount of connectors
            if (b.Count > 1 && a != 0 || b.Count == 1 && a != 0 && b[0].Count != a) {
                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        DTONode CreateBridgeNode (ICollection<NSElement> a) {
            // not handling more than 3 plug now
            if (a.Count != 2 && a.Count != 3) {
                return null;
            }

            DTONode pathDefinitionDtoNodeBridge;

            if (a.Count == 2) {
                var rbcConnectorFirst = a.First () as NSCurve;
                var rbcConnectorSecond = a.Last () as NSCurve;

                if (rbcConnectorFirst == null || rbcConnectorSecond == null) {
                    return null;
                }

                var connectors = _SettingsManager.SplitAtIntersection (rbcConnectorFirst, rbcConnectorSecond);
                // Passing true makes the flow-path search expect exactly as many connectors as
                // there are elements, so a partial match yields no bridge.
                pathDefinitionDtoNodeBridge = CreateFlowPathNodes (connectors, true)?.FirstOrDefault ();
                if (pathDefinitionDtoNodeBridge != null) {
                    // int.MinValue marks a bridge node, keeping it apart from flow-path nodes (0,
                    // -1, -2, ...) and owner nodes, which carry real element ids.
                    pathDefinitionDtoNodeBridge.ElementIdToBeReplaced = int.MinValue;
                }
            } else {
                var nsConnectorFirst = a.ElementAt (0) as NSCurve;
                var nsConnectorSecond = a.ElementAt (1) as NSCurve;
                var nsConnectorThird = a.ElementAt (2) as NSCurve;

                if (nsConnectorFirst == null || nsConnectorSecond == null || nsConnectorThird == null) {
                    return null;
                }

                var connectors = _SettingsManager.SplitAtIntersection (nsConnectorFirst, nsConnectorSecond);

                // An empty result for the first pair means those two could not be joined, so the
                // first is paired with the third and the second is added afterwards. Either way
                // the list ends with all three elements.
                if (connectors.Count == 0) {
                    // we got two enters， try getting connectors from second pair
                    connectors = _SettingsManager.SplitAtIntersection (nsConnectorFirst, nsConnectorThird);
                    connectors.Add (nsConnectorSecond);
                } else {
                    connectors.Add (nsConnectorThird);
                }

                pathDefinitionDtoNodeBridge = CreateFlowPathNodes (connectors, true)?.FirstOrDefault ();
                if (pathDefinitionDtoNodeBridge != null) {
                    pathDefinitionDtoNodeBridge.ElementIdToBeReplaced = int.MinValue;
                }
            }

            return pathDefinitionDtoNodeBridge;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<DTONode> CreateFlowPathNodes (ICollection<NSElement> a, Boolean Addallnodes) {
            var pathDefinitionDtoNodes = new List<DTONode> ();
            var nsElements = a.Where (nse => nse.IsReplaceable ()).ToList ();
            var allNsFlowPathDefinitionConnectors = GetDisconnectedConnectors (a);

            // Zero or one open connector cannot form a path, so an empty list is returned rather
            // than null.
            if (allNsFlowPathDefinitionConnectors.Count <= 1) {
                // its a plug node
                return pathDefinitionDtoNodes;
            }

            // With Addallnodes the path must hold one connector per element; otherwise any path
            // size is accepted.
            var count = Addallnodes ? a.Count : 0;

            var allsingleNSFlowpath = GetSingleFlowPaths (nsElements, allNsFlowPathDefinitionConnectors, count);

            if (allsingleNSFlowpath == null) {
                return null;
            }

            for (int i = 0; i < allsingleNSFlowpath.Count; i++) {
                List<NSConnector> nsFlowPathDefinitionConnector = allsingleNSFlowpath[i];

                if (nsFlowPathDefinitionConnector.Count > 1) {
                    // Ids are 0, -1, -2, ... by path index, so they never clash with positive
                    // element ids on owner nodes.
                    var pathDefinitionDtoNode = new DTONode () {ElementIdToBeReplaced = -1 * i};

                    foreach (var nsConnector in nsFlowPathDefinitionConnector) {
                        // Single throws unless exactly one element in the input has the
                        // connector's owner id.
                        var nsElement = a.Single (nse => nse.Id == nsConnector.GetOwnerElementId ());
                        var nodeLocationDto = CreateNodeLocation (nsConnector, nsElement);
                        pathDefinitionDtoNode.NodeLocation.Add (nodeLocationDto);
                        var nodeConnectorDataDto = CreateConnectorData (nsConnector, nsElement);
                        // Location and connector data share one Guid so the solver can pair them.
                        nodeConnectorDataDto.Guid = nodeLocationDto.Guid;
                        pathDefinitionDtoNode.NodeDefinition.NodeConnectorData.Add (nodeConnectorDataDto);
                    }

                    // A node needs at least two locations to describe a connection.
                    if (pathDefinitionDtoNode.NodeLocation.Count >= 2) {
                        pathDefinitionDtoNodes.Add (pathDefinitionDtoNode);
                    }
                }
            }

            return pathDefinitionDtoNodes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        List<DTONode> CreateOwnerNodes (ICollection<NSElement> a) {
            var pathDefinitionDtoNodes = new List<DTONode> ();
            var nsElements = a.Where (nse => nse.IsReplaceable ()).ToList ();
            var allsingleNSFlowPath = new List<NSConnector> ();

            // get all connectors
            foreach (var nse in a) {
                allsingleNSFlowPath.AddRange (nse.GetConnectors ());
            }

            foreach (var nsElement in nsElements) {
                var pathDefinitionDtoNode = new DTONode () {ElementIdToBeReplaced = nsElement.Id};

                // get all connectors of this element
                var allsingleNSFlowPath2 = allsingleNSFlowPath.Where (nsc => nsc.GetOwnerElementId () == nsElement.Id).ToList ();

                // Elements with no connectors in the input produce no node.
                if (allsingleNSFlowPath2.Count == 0)
                    continue;

                foreach (var connector in allsingleNSFlowPath2) {
                    NSConnector toConnector = null;

                    // Only connected connectors are followed. The partner must sit on the
                    // referenced owner, carry the matching value and face the opposite direction.
                    // SingleOrDefault throws if more than one connector matches.
                    if (connector.GetConnectedConnectorId () >= 0 && connector.IsUsed ())
                        toConnector = allsingleNSFlowPath.SingleOrDefault (c => c.GetConnectorId () == connector.GetConnectedConnectorId () && c.GetOwnerElementId () == connector.GetConnectedOwnerElementId () && NodeSolverGeometry.ToleranceChecks.IsAlmostEqual (c.GetDirection (), -1d * connector.GetDirection ()));

                    if (toConnector != null) {
                        var nsElementTo = a.Single (e => e.Id == toConnector.GetOwnerElementId ());
                        var nodeLocationDto = CreateNodeLocation (toConnector, nsElementTo);
                        pathDefinitionDtoNode.NodeLocation.Add (nodeLocationDto);
                        var nodeConnectorDataDto = CreateConnectorData (toConnector, nsElementTo);
                        nodeConnectorDataDto.Guid = nodeLocationDto.Guid;
                        pathDefinitionDtoNode.NodeDefinition.NodeConnectorData.Add (nodeConnectorDataDto);
                    }
                }

                // Owner nodes with fewer than two partner locations are not emitted.
                if (pathDefinitionDtoNode.NodeLocation.Count >= 2) {
                    pathDefinitionDtoNodes.Add (pathDefinitionDtoNode);
                }
            }

            return pathDefinitionDtoNodes;
        }

        /// <summary>
        /// Distance beyond which two connectors need a literal connect node
        /// </summary>
        /// <param name="parentConnector"></param>
        /// <param name="SecondNsDisconnectedConnector"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        double GetMaximumConnectionDistance (NSConnector parentConnector, NSConnector SecondNsDisconnectedConnector) {
            // The larger radius of the two sets the limit. Example: radii 0.05 and 0.1 give 4572 ×
            // 0.1 = 457.2.
            var radius = Math.Max (parentConnector.Radius, SecondNsDisconnectedConnector.Radius);
            return 4572d * radius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        DTONodeConnectorData CreateConnectorData (NSConnector parentConnector, NSElement NsConnectorElement) {
            var nodeConnectorDataDto = new DTONodeConnectorData () {
                ConnectionType = parentConnector.GetConnectionType (),
                FlowpathType = NsConnectorElement.GetFlowpathType (),
                ProductLine = NsConnectorElement.ProductLine
            };

            // Only round and rectangular connectors get size data and a type; any other shape
            // leaves those fields unset.
            if (parentConnector.GetShape () == NSConnectorType.Round) {
                nodeConnectorDataDto.Diameter = parentConnector.GetDiameter ();
                nodeConnectorDataDto.Type = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG (363216);
            } else if (parentConnector.GetShape () == NSConnectorType.Rectangular) {
                nodeConnectorDataDto.Width = parentConnector.Width;
                nodeConnectorDataDto.Height = parentConnector.Height;
                nodeConnectorDataDto.Type = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG (363236);
            }

            return nodeConnectorDataDto;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        DTONodeLocation CreateNodeLocation (NSConnector connector, NSElement nsElement) {
            var nodeLocationDto = new DTONodeLocation () {
                Direction = connector.GetDirection (),
                Origin = connector.GetOrigin (),
                OwnerElementId = connector.GetOwnerElementId ()
            };

            // Pipe length and previous owner id are filled only for connector elements; other
            // elements leave them at their defaults.
            if (nsElement is NSCurve rbcConnectorElement) {
                nodeLocationDto.PipeLength = rbcConnectorElement.GetLength ();
                nodeLocationDto.OldOwnerElementId = rbcConnectorElement.GetOldOwnerElementId ();
            }

            return nodeLocationDto;
        }
    }
}
