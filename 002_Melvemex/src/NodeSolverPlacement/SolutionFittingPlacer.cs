	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Media.Imaging;

	namespace NodeSolverPlacement
	{

		using System.Collections.Generic;
		using System.Linq;

		/// <summary>
		/// Contains and handles all the general Transaction Executes that should
		/// changes the visual representation of a file
		/// </summary>
		public class SolutionFittingPlacer : CommandServices.ISolutionFittingPlacer
		{
			private readonly Autodesk.Revit.DB.Document document;
			private System.Windows.Media.Media3D.Point3D placementPoint;
			private readonly PlacerContracts.IContentPlacer contentPlacer;
			private readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker usageTracker;

			public SolutionFittingPlacer(Autodesk.Revit.DB.Document doc, PlacerContracts.IContentPlacer contentPlacer, AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker usageTracker)
			{
				document = doc ?? throw new ArgumentNullException(nameof(doc));
				// Starting spot for staging new content, away from the junction. Each placed item
				// shifts it along X, so later calls keep moving further along the same row.
				placementPoint = new System.Windows.Media.Media3D.Point3D(-6000, -600, 0);
				this.contentPlacer = contentPlacer ?? throw new ArgumentNullException(nameof(contentPlacer));
				this.usageTracker = usageTracker ?? throw new ArgumentNullException(nameof(usageTracker));
			}

			/// <summary>
			/// Entry point. Nothing happens unless there is at least one solution and the node has
			/// two or more locations. The replaced element is deleted before any content is
			/// created, so its connectors are free when the new fittings are matched to the node.
			/// </summary>
			public void PlaceSolution(Melvemex.NodeSolver.TransferLayer.DTO.DTONode node, List<Tuple<Melvemex.NodeSolver.TransferLayer.DTO.DTOSolutionFamilyInfo, Melvemex.PlPlacer.TransferLayer.DTOContentPlaceholder<Melvemex.Autorouting.TL.TLOFittingFamilyInstanceContent>>> solutions)
			{
				if (solutions == null || solutions.Count < 1) return;
				if (node == null || node.NodeLocation.Count <= 1) return;

				CreateContent(node, solutions);
			}

			private void RotateElementToSolution(Autodesk.Revit.DB.ElementId id, Melvemex.NodeSolver.TransferLayer.DTO.DTOSolutionFamilyInfo solutionFamilyInfo)
			{
				// The rows of the solution matrix become the new X, Y and Z bases. The origin is
				// the element's own insertion point, so the rotation turns the element in place.
				System.Windows.Media.Media3D.Matrix3D m = solutionFamilyInfo.Rotation;
				Autodesk.Revit.DB.Transform T = Autodesk.Revit.DB.Transform.Identity;
				T.BasisX = new Autodesk.Revit.DB.XYZ(m.M11, m.M12, m.M13);
				T.BasisY = new Autodesk.Revit.DB.XYZ(m.M21, m.M22, m.M23);
				T.BasisZ = new Autodesk.Revit.DB.XYZ(m.M31, m.M32, m.M33);

				var element = document.GetElement(id);
				if (element.Location is Autodesk.Revit.DB.LocationPoint lp)
				{
					T.Origin = lp.Point;
				}

				RotateElement(id, T);
			}

			private void CreateAndConnectToChildren(ConnectorMapper item, List<ConnectorMapper> mappers)
			{
				// The mapper is flagged before its children are visited. This stops the recursion
				// from coming back to it through a connection that points back to it.
				item.SetBeingConnected(true); // BeingConnected

				foreach (var el in item.ConnectorPairs)
				{
					var parentKeyValuePair = el;
					var childConnectorMapper = FindMapperByConnectionGuid(parentKeyValuePair.Key.ConnectedToGuid, mappers);

					if (parentKeyValuePair.Value != null && childConnectorMapper != null && !childConnectorMapper.IsBeingConnected())
					{
						var connectorToBeConnected = GetConnectorByGuid(parentKeyValuePair.Key.ConnectedToGuid, childConnectorMapper);

						if (connectorToBeConnected != null)
						{
							// Translation that brings the child's connector onto the parent's
							// connector. For example, a parent connector at (2,0,0) and a child
							// connector at (5,1,0) give a move of (-3,-1,0).
							var newElementLocation = parentKeyValuePair.Value.Origin - connectorToBeConnected.Origin;

							if (newElementLocation != null)
							{
								TransactionHelpers.NamedTransaction.Wrap(document, "Connecting elements - Command Item: CreateAndConnectToChildren", () =>
								{
									Autodesk.Revit.DB.ElementTransformUtils.MoveElement(document, childConnectorMapper.Id, newElementLocation);

									parentKeyValuePair.Value.ConnectTo(connectorToBeConnected);
								});

								// Recurses depth-first, so each child is placed relative to a
								// parent that has already been positioned.
								CreateAndConnectToChildren(childConnectorMapper, mappers);
							}
						}
					}
				}
			}

			/// <summary>
			/// Each pass starts a new chain from the first mapper not yet flagged. Fittings that
			/// are not linked to each other therefore end up as separate groups. The loop ends once
			/// every mapper is flagged.
			/// </summary>
			private void ConnectAllItems(List<ConnectorMapper> mappers)
			{
				do
				{
					var item = mappers.FirstOrDefault(c => c.IsBeingConnected() == false);

					if (item == null) break; // All items are connected to their ConnectedTo Attribute (from Output)

					CreateAndConnectToChildren(item, mappers);

				} while (mappers.Any(c => c.IsBeingConnected() == false));
			}

			private void ConnectConnectorPairs(List<KeyValuePair<Autodesk.Revit.DB.Connector, Autodesk.Revit.DB.Connector>> connectorPairs)
			{
				foreach (var kvp in connectorPairs)
				{
					var Connector1 = kvp.Key;
					var Connector2 = kvp.Value;

					var Element2 = document.GetElement(Connector2.Owner.Id);

					var mepcurve = Element2 as Autodesk.Revit.DB.MEPCurve;
					var fi = Element2 as Autodesk.Revit.DB.FamilyInstance;

					// not a MEPCurve type
					if (mepcurve == null)
					{
						// Family instances are moved onto the fitting connector and joined. MEP
						// curves instead keep their position and are reshaped below.
						if (fi != null) // Family Instance Element she be moved here
						{
							var TranslationPoint = Connector1.Origin - Connector2.Origin;

							Autodesk.Revit.DB.ElementTransformUtils.MoveElement(document, Element2.Id, TranslationPoint);

							Connector1.ConnectTo(Connector2);
						}

						continue;
					}

					// The pipe end away from the junction is kept as the fixed start of the
					// reshaped pipe.
					var usableConnectorOnPipe = GetOtherPipeConnector(mepcurve, Connector2);

					// if enpoints are different, the pipe should be extended to fit the new fitting
					if (usableConnectorOnPipe.Origin.DistanceTo(Connector1.Origin) > document.Application.ShortCurveTolerance)
					{
						// Whatever was attached at the far end is detached before the curve is
						// replaced, and reattached afterwards to the new end connector that lies
						// within 0.001.
						var otherConnectorOnPipe = ConnectorUtilities.ConnectorLookup.GetConnectedConnector(usableConnectorOnPipe, Autodesk.Revit.DB.ConnectorType.End, true);
						otherConnectorOnPipe?.DisconnectFrom(usableConnectorOnPipe);

						// The pipe is redrawn from its far end to the fitting connector. This
						// lengthens or shortens it so it meets the fitting exactly.
						var newPipeCurve = Autodesk.Revit.DB.Line.CreateBound(usableConnectorOnPipe.Origin, Connector1.Origin);

						GetLocationCurve(mepcurve).Curve = newPipeCurve;

						if (otherConnectorOnPipe != null)
						{
							FindClosestUnconnectedConnector(RevitModelTools.ElementHelpers.GetConnectorManager(mepcurve).Connectors, otherConnectorOnPipe.Origin, 0.001)
								?.ConnectTo(otherConnectorOnPipe);
						}

						FindClosestUnconnectedConnector(RevitModelTools.ElementHelpers.GetConnectorManager(mepcurve).Connectors, Connector1.Origin, 0.001)
								?.ConnectTo(Connector1);
					}
				}
			}

			private void RemoveReplacedElement(Melvemex.NodeSolver.TransferLayer.DTO.DTONode node)
			{
				// An ID of zero or below means nothing is replaced.
				if (node.ElementIdToBeReplaced > 0)
				{
					var originalElement = document.GetElement(new Autodesk.Revit.DB.ElementId(node.ElementIdToBeReplaced));

					if (originalElement != null)
					{
						TransactionHelpers.NamedTransaction.Wrap(document, "Remove replaced element", () =>
						{
							foreach (Autodesk.Revit.DB.Connector originalConnector in RevitModelTools.ElementHelpers.GetConnectorManager(originalElement).Connectors)
							{
								if (originalConnector.IsConnected)
								{
									Autodesk.Revit.DB.ConnectorSetIterator iterator = originalConnector.AllRefs.ForwardIterator();

									while (iterator.MoveNext())
									{
										Autodesk.Revit.DB.Connector connectedConnector = iterator.Current as Autodesk.Revit.DB.Connector;

										if (connectedConnector != null)
										{
											// Only physical end, curve and blend links are cut
											// before the delete. Other connector types are left as
											// they are.
											if (connectedConnector.ConnectorType == Autodesk.Revit.DB.ConnectorType.End ||
												connectedConnector.ConnectorType == Autodesk.Revit.DB.ConnectorType.Curve ||
												connectedConnector.ConnectorType == Autodesk.Revit.DB.ConnectorType.BlendPhysical)
											{
												originalConnector.DisconnectFrom(connectedConnector);
											}
										}
									}
								}
							}

							document.Delete(originalElement.Id);
						});
					}
				}
			}

			private Autodesk.Revit.DB.Connector FindConnectorAtPoint(int elementId, System.Windows.Media.Media3D.Point3D originPoint)
			{
				// Convert Point3D to XYZ
				Autodesk.Revit.DB.ElementId id = new Autodesk.Revit.DB.ElementId(elementId);
				Autodesk.Revit.DB.XYZ xyz = BrarivoPlPlacer.GeometryConverter.ToXyz(originPoint);

				var elem = document.GetElement(id);

				if (elem == null)
					return null;

				return RevitModelTools.ElementHelpers.GetConnectorAt(elem, xyz);
			}

			/// <summary>
			/// Only unconnected connectors closer than the tolerance are considered, and the
			/// nearest of these is returned. Returns null if none qualify.
			/// </summary>
			private Autodesk.Revit.DB.Connector FindClosestUnconnectedConnector(Autodesk.Revit.DB.ConnectorSet Connectors, Autodesk.Revit.DB.XYZ ConnectorOriginPoint, double dTolerance)
			{
				if (Connectors == null || Connectors.Size < 1) return null;

				double dClosestTolerance = double.MaxValue;
				Autodesk.Revit.DB.Connector closestConnector = null;
				foreach (Autodesk.Revit.DB.Connector con in Connectors)
				{
					if (con.IsConnected == false)
					{
						var distance = con.Origin.DistanceTo(ConnectorOriginPoint);

						if (distance < dTolerance)
						{
							if (distance < dClosestTolerance)
							{
								dClosestTolerance = distance;
								closestConnector = con;
							}
						}
					}
				}

				return closestConnector;
			}

			private ConnectorMapper FindMapperByConnectionGuid(string guid, List<ConnectorMapper> mappers)
			{
				foreach (var item in mappers)
				{
					foreach (var item2 in item.ConnectorPairs)
					{
						if (item2.Key.Guid.Equals(guid))
							return item;
					}
				}

				return null;
			}

			private Autodesk.Revit.DB.Connector FindConnectorByDirection(Autodesk.Revit.DB.ConnectorSet connectors, Melvemex.NodeSolver.TransferLayer.DTO.DTOConnection connection)
			{
				foreach (Autodesk.Revit.DB.Connector fiCon in connectors)
				{
					// A connector is matched when its Z direction, normalised, almost equals the
					// direction in the solution. If none match, the entry's connector is left
					// null.
					if (new Autodesk.Revit.DB.XYZ(connection.Direction.X, connection.Direction.Y, connection.Direction.Z).IsAlmostEqualTo(fiCon.CoordinateSystem.BasisZ.Normalize()))
						return fiCon;
				}

				return null;
			}

			private List<KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTOConnection, Autodesk.Revit.DB.Connector>> GetUnconnectedConnectors(List<ConnectorMapper> mappers)
			{
				var result = new List<KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTOConnection, Autodesk.Revit.DB.Connector>>();

				foreach (var item in mappers)
				{
					foreach (var c in item.ConnectorPairs)
					{
						// Each connector pair is added once, so shared entries do not produce
						// duplicate connections.
						if (c.Value != null && !c.Value.IsConnected && !result.Contains(c))
							result.Add(c);
					}
				}

				return result;
			}

			private List<KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTONodeLocation, Autodesk.Revit.DB.Connector>> GetNodeConnectors(Melvemex.NodeSolver.TransferLayer.DTO.DTONode node)
			{
				var result = new List<KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTONodeLocation, Autodesk.Revit.DB.Connector>>();

				foreach (var MultipleConnectionData in node.NodeLocation)
				{
					// When the current owner ID is negative and an older positive ID exists, the
					// older one is used. This is how the connector is located on the element that
					// owned it before.
					var ownerElementId = MultipleConnectionData.OldOwnerElementId > 0 && MultipleConnectionData.OwnerElementId < 0 ? MultipleConnectionData.OldOwnerElementId : MultipleConnectionData.OwnerElementId;
					var connectorNode = FindConnectorAtPoint(ownerElementId, MultipleConnectionData.Origin);
					if (connectorNode != null)
						result.Add(new KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTONodeLocation, Autodesk.Revit.DB.Connector>(MultipleConnectionData, connectorNode));
				}

				return result;
			}

			private Autodesk.Revit.DB.Connector GetConnectorByGuid(string fixedGuid, ConnectorMapper childConnectorMapper)
			{
				var kvp = childConnectorMapper.ConnectorPairs.FirstOrDefault(c => c.Key.Guid.Equals(fixedGuid));
				// The pair is a struct, so a failed FirstOrDefault returns a default pair. It is
				// compared to that default to mean "not found".
				if (kvp.Equals(default(KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTOConnection, Autodesk.Revit.DB.Connector>))) return null;

				return kvp.Value;
			}

			/// <summary>
			/// Returns the first point where the direction rays of any two connectors meet. If no
			/// rays meet and there are exactly two connectors, it falls back to the midpoint of
			/// their origins. Otherwise it returns null.
			/// </summary>
			private Autodesk.Revit.DB.XYZ GetIntersectionPoint(List<Autodesk.Revit.DB.Connector> connnectors, bool bIsInputConnector = false)
			{
				var result = new List<Autodesk.Revit.DB.Connector>();

				var en = connnectors.GetEnumerator();

				while (en.MoveNext())
				{
					foreach (var item in result)
					{
						var Point = IntersectConnectorDirections(item, en.Current, bIsInputConnector);

						if (Point != null)
							return Point;
					}

					result.Add(en.Current);
				}

				if (result.Count == 2)
					return (result[0].Origin + result[1].Origin) / 2;

				return null;
			}

			private Autodesk.Revit.DB.LocationCurve GetLocationCurve(Autodesk.Revit.DB.Element element)
			{
				return (element as Autodesk.Revit.DB.MEPCurve)?.Location as Autodesk.Revit.DB.LocationCurve;
			}

			private Autodesk.Revit.DB.Connector GetOtherPipeConnector(Autodesk.Revit.DB.MEPCurve pipe, Autodesk.Revit.DB.Connector firstConnector)
			{
				return RevitModelTools.ElementHelpers.GetConnectorManager(pipe).Connectors.Cast<Autodesk.Revit.DB.Connector>().FirstOrDefault(connector => connector.Origin.IsAlmostEqualTo(firstConnector.Origin) == false);
			}

			private Autodesk.Revit.DB.XYZ IntersectConnectorDirections(Autodesk.Revit.DB.Connector Curve1Connector, Autodesk.Revit.DB.Connector Curve2Connector, bool bIsInputConnector = false)
			{
				try
				{
					// Rays are made twice as long as the gap between the connectors, so any
					// meeting point close to the pair lies on both. When the flag is set, the rays
					// point backwards, against the connector directions.
					var length = (Curve1Connector.Origin - Curve2Connector.Origin).GetLength() * 2;

					var c1 = Autodesk.Revit.DB.Line.CreateBound(Curve1Connector.Origin, Curve1Connector.Origin + (bIsInputConnector == true ? -1 : 1) * Curve1Connector.CoordinateSystem.BasisZ * length);
					var c2 = Autodesk.Revit.DB.Line.CreateBound(Curve2Connector.Origin, Curve2Connector.Origin + (bIsInputConnector == true ? -1 : 1) * Curve2Connector.CoordinateSystem.BasisZ * length);

					c1.Intersect(c2, out Autodesk.Revit.DB.IntersectionResultArray output);

					if (output != null && output.Size == 1)
						return output[0].XYZPoint;
				}
				catch { }

				return null;
			}

			private List<KeyValuePair<Autodesk.Revit.DB.Connector, Autodesk.Revit.DB.Connector>> MatchConnectorPairs(List<KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTONodeLocation, Autodesk.Revit.DB.Connector>> nodeConnectors, List<KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTOConnection, Autodesk.Revit.DB.Connector>> unconnectedConnectors)
			{
				var list = new List<KeyValuePair<Autodesk.Revit.DB.Connector, Autodesk.Revit.DB.Connector>>();

				foreach (var kvp in unconnectedConnectors)
				{
					foreach (var c in nodeConnectors)
					{
						if (c.Key.Guid.Equals(kvp.Key.ConnectedTo))
						{
							list.Add(new KeyValuePair<Autodesk.Revit.DB.Connector, Autodesk.Revit.DB.Connector>(kvp.Value, c.Value));
						}
					}
				}

				return list;
			}

			private ConnectorMapper CreateConnectorMapper(Autodesk.Revit.DB.ElementId elemId, Melvemex.NodeSolver.TransferLayer.DTO.DTOSolutionFamilyInfo solutionFamilyInfo)
			{
				var response = new ConnectorMapper(elemId);

				var connectors = RevitModelTools.ElementHelpers.GetConnectorManager(document.GetElement(elemId)).Connectors;

				if (connectors == null) return response;

				foreach (var connection in solutionFamilyInfo.Connections)
				{
					response.ConnectorPairs.Add(new KeyValuePair<Melvemex.NodeSolver.TransferLayer.DTO.DTOConnection, Autodesk.Revit.DB.Connector>(connection, FindConnectorByDirection(connectors, connection)));
				}

				return response;
			}

			private void MoveAndConnect(List<ConnectorMapper> mappers, Melvemex.NodeSolver.TransferLayer.DTO.DTONode node)
			{
				var nodeConnectors = GetNodeConnectors(node);
				if (nodeConnectors.Count < 2) return;

				var intersectionPointEx1 = GetIntersectionPoint(nodeConnectors.Select(c => c.Value).ToList());

				var unconnectedConnectors = GetUnconnectedConnectors(mappers);
				if (unconnectedConnectors.Count < 2) return;

				var intersectionPointEx2 = GetIntersectionPoint(unconnectedConnectors.Select(c => c.Value).ToList(), true);

				var ids = mappers.Select(c => c.Id).ToList();

				using (Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(document, "Move and Connect"))
				{
					if (t.Start() == Autodesk.Revit.DB.TransactionStatus.Started)
					{
						// Moves every fitting by the offset between the node's junction point and
						// the meeting point of the fittings' open ends. This lands the group on
						// the junction before the pairs are connected.
						Autodesk.Revit.DB.ElementTransformUtils.MoveElements(document, ids, intersectionPointEx1 - intersectionPointEx2);

						var connectors = MatchConnectorPairs(nodeConnectors, unconnectedConnectors);
						ConnectConnectorPairs(connectors);
					}

					// A commit that does not succeed throws. CreateContent catches it and rolls
					// back all the placed content.
					if (t.Commit() != Autodesk.Revit.DB.TransactionStatus.Committed) throw new ServiceConnection.TransactionNotCommittedException();
				}
			}

			private Autodesk.Revit.DB.ElementId PlaceContent(Melvemex.PlPlacer.TransferLayer.DTOContentPlaceholder<Melvemex.Autorouting.TL.TLOFittingFamilyInstanceContent> placeholder, System.Windows.Media.Media3D.Point3D point)
			{
				return new Autodesk.Revit.DB.ElementId(contentPlacer.PlaceFittingContent(placeholder.Content, point));
			}

			private void CreateContent(Melvemex.NodeSolver.TransferLayer.DTO.DTONode node, List<Tuple<Melvemex.NodeSolver.TransferLayer.DTO.DTOSolutionFamilyInfo, Melvemex.PlPlacer.TransferLayer.DTOContentPlaceholder<Melvemex.Autorouting.TL.TLOFittingFamilyInstanceContent>>> solutions)
			{
				var mappers = new List<ConnectorMapper>();
				var transaction = new Autodesk.Revit.DB.TransactionGroup(document, "PlPlacer Content Creation");
				try
				{
					transaction.Start();

					RemoveReplacedElement(node);

					foreach (var tuple in solutions)
					{
						// The current staging point is passed to the content placer as the
						// insertion point.
						var ElementId = PlaceContent(tuple.Item2, placementPoint);

						// Spaces staged items one unit apart so that freshly placed fittings do
						// not overlap before they are rotated and chained. The field is not reset
						// between calls.
						placementPoint.X += CommonHelpers.LengthConverter.FeetToMillimetres(1d); // 1 meters on the right

						// Rotation happens before the connector mapper is built, because
						// connectors are matched by their world direction after rotation.
						RotateElementToSolution(ElementId, tuple.Item1);

						mappers.Add(CreateConnectorMapper(ElementId, tuple.Item1));
						usageTracker.TrackNodeSolverFitting(tuple.Item1.TrackingInfo);
					}

					// Chaining the fittings to each other must come before MoveAndConnect.
					// MoveAndConnect only treats connectors that are still unconnected afterwards
					// as the open ends facing the node.
					ConnectAllItems(mappers);

					MoveAndConnect(mappers, node);

					// Assimilate merges the inner transactions into a single undo step. A failed
					// Move and Connect commit rolls the whole group back and is silently
					// swallowed. Any other exception also rolls back and is rethrown.
					transaction.Assimilate();
				}
				catch (ServiceConnection.TransactionNotCommittedException)
				{
					transaction.RollBack();

					// do nothing
				}
				catch (Exception)
				{
					transaction.RollBack();
					throw;
				}
			}

			private void RotateElement(Autodesk.Revit.DB.ElementId id, Autodesk.Revit.DB.Transform T)
			{
				Autodesk.Revit.DB.XYZ oldX = Autodesk.Revit.DB.XYZ.BasisX;
				Autodesk.Revit.DB.XYZ newX = T.OfVector(oldX);

				Autodesk.Revit.DB.XYZ oldY = Autodesk.Revit.DB.XYZ.BasisY;
				Autodesk.Revit.DB.XYZ newY = T.OfVector(oldY);

				Autodesk.Revit.DB.XYZ oldZ = Autodesk.Revit.DB.XYZ.BasisZ;
				Autodesk.Revit.DB.XYZ newZ = T.OfVector(oldZ);

				Autodesk.Revit.DB.XYZ xDiff = newX - oldX;
				double dxLength = xDiff.GetLength();
				xDiff = xDiff.Normalize();

				Autodesk.Revit.DB.XYZ yDiff = newY - oldY;
				double dyLength = yDiff.GetLength();
				yDiff = yDiff.Normalize();

				Autodesk.Revit.DB.XYZ zDiff = newZ - oldZ;
				double dzLength = zDiff.GetLength();
				zDiff = zDiff.Normalize();

				Autodesk.Revit.DB.XYZ rotAxis = null;

				double dRotAngle;
				// If every basis vector moves by less than 0.001, the transform is treated as the
				// identity and no rotation is made.
				if (dxLength < 0.001 && dyLength < 0.001 && dzLength < 0.001)
					return;
				else
				{
					// When one axis stays fixed, that axis is the rotation axis. The angle is then
					// measured on a second axis around it.
					if (dxLength < 0.001)
					{
						rotAxis = oldX;
						dRotAngle = oldY.AngleOnPlaneTo(newY, rotAxis);
					}
					else if (dyLength < 0.001)
					{
						rotAxis = oldY;
						dRotAngle = oldX.AngleOnPlaneTo(newX, rotAxis);
					}
					else if (dzLength < 0.001)
					{
						rotAxis = oldZ;
						dRotAngle = oldX.AngleOnPlaneTo(newX, rotAxis);
					}
					else
					{
						// In the general case, the axis is the cross product of two basis
						// displacement vectors that are not parallel. The first pair with an
						// absolute dot product below 0.999 is used.
						if (Math.Abs(xDiff.DotProduct(yDiff)) < 0.999)
							rotAxis = xDiff.CrossProduct(yDiff);
						else if (Math.Abs(yDiff.DotProduct(zDiff)) < 0.999)
							rotAxis = yDiff.CrossProduct(zDiff);
						else if (Math.Abs(xDiff.DotProduct(zDiff)) < 0.999)
							rotAxis = xDiff.CrossProduct(zDiff);

						rotAxis = rotAxis.Normalize();
						dRotAngle = oldX.AngleOnPlaneTo(newX, rotAxis);
					}

					TransactionHelpers.NamedTransaction.Wrap(document, "Rotating Element", () =>
					{
						Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateUnbound(T.Origin, rotAxis);
						Autodesk.Revit.DB.ElementTransformUtils.RotateElement(document, id, axis, dRotAngle);
					});
				}
			}
		}
	}
