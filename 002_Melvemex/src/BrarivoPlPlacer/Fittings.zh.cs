/*
 * Splits straight Revit MEP curves where two curves cross, or where one curve would meet the other
 * if that curve were extended. Check4MepCurveFitting tests the real and infinite lines of both
 * curves against each other. It then cuts one or both curves through CutAtIntersectionPoint, which
 * shortens the original and adds a copy for the rest inside one transaction group.
 * FixDrivesToPipes resolves the curves and open locations of a solver node, runs that split, and
 * moves the open locations onto the new pieces.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.NodeSolver.TransferLayer.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using RevitTransactions;

namespace BrarivoPlPlacer
{
    public class Fittings : IFittings
    {
        readonly Document document;
        /// <summary>
        /// A null document is rejected here, so the other methods use this.document without
        /// checking it.
        /// </summary>
        public Fittings(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            this.document = doc;
        }

        /// <summary>
        /// Returns the ids of the copies created by the split, which may be zero, one or two. An
        /// empty list means nothing was cut, including when either curve is null or its location is
        /// not a bound line.
        /// </summary>
        public List<ElementId> Check4MepCurveFitting(MEPCurve mepCurveToPlace, MEPCurve mepCurveToCheckWith)
        {
            List<ElementId> newIds = new List<ElementId>();
            //alle möglichen Intersections (und außerhalb der eigentlichen Rohre)
            Line lineFicticiousToPlace;
            Line lineFicticiousToCheckWith;
            Autodesk.Revit.DB.Line linePipeToPlace = GetMepCurveLine(mepCurveToPlace);
            lineFicticiousToPlace = Get4MepCurveLineFictitiousLine(mepCurveToPlace);
            Autodesk.Revit.DB.Line linePipeToCheckWith = GetMepCurveLine(mepCurveToCheckWith);
            lineFicticiousToCheckWith = Get4MepCurveLineFictitiousLine(mepCurveToCheckWith);
            if (linePipeToPlace == null || linePipeToCheckWith == null)
            {
                return new List<ElementId>();
            }
            IntersectionResultArray resultArrayLineP1_MEPCurveLine2, resultArrayLineP2_MEPCurveLine2, resultArrayMEPCurveLine1_MEPCurveLine2;

            // Three tests decide what gets cut. Real × real means both segments cross. Real ×
            // infinite means only the curve to place reaches the other's extension, and infinite ×
            // real is the reverse. The infinite × infinite result below supplies the point itself.
            linePipeToPlace.Intersect(linePipeToCheckWith, out resultArrayLineP1_MEPCurveLine2);
            linePipeToPlace.Intersect(lineFicticiousToCheckWith, out resultArrayLineP2_MEPCurveLine2);
            lineFicticiousToPlace.Intersect(linePipeToCheckWith, out resultArrayMEPCurveLine1_MEPCurveLine2);
            Autodesk.Revit.DB.IntersectionResultArray resultArray;
            lineFicticiousToPlace.Intersect(lineFicticiousToCheckWith, out resultArray);

            // Without a hit between the infinite lines there is no point to cut at, for example
            // with parallel curves. A null result is treated as no intersection.
            if (resultArray == null || resultArray.IsEmpty || (resultArrayLineP1_MEPCurveLine2 == null && resultArrayLineP2_MEPCurveLine2 == null && resultArrayMEPCurveLine1_MEPCurveLine2 == null))
            {
                return new List<ElementId>();
            }

            var intersectionPoint = resultArray[0].XYZPoint;
            ElementId pipe1NewId = null;
            ElementId pipe2NewId = null;


            // When the segments really cross, both must be cut away from their ends. If either
            // point is too close to a connector, the single-curve cases are not tried and nothing
            // changes.
            if (resultArrayLineP1_MEPCurveLine2 != null)
            {
                if (this.CheckIfItIsMeanInTheMiddle(mepCurveToPlace, mepCurveToCheckWith, resultArrayLineP1_MEPCurveLine2) && this.CheckIfItIsMeanInTheMiddle(mepCurveToCheckWith, mepCurveToPlace, resultArrayLineP1_MEPCurveLine2))
                {
                    pipe1NewId = this.CutAtIntersectionPoint(mepCurveToPlace, intersectionPoint);
                    pipe2NewId = this.CutAtIntersectionPoint(mepCurveToCheckWith, intersectionPoint);
                }
                else
                    return new List<ElementId>();
            }
            else if (resultArrayLineP2_MEPCurveLine2 != null && this.CheckIfItIsMeanInTheMiddle(mepCurveToPlace, mepCurveToCheckWith, resultArrayLineP2_MEPCurveLine2)) // knickt nur pipe1 um
            {
                // The point lies on this segment but outside the other curve's segment, so only
                // this curve is split.
                pipe1NewId = this.CutAtIntersectionPoint(mepCurveToPlace, intersectionPoint);
            }
            else if (resultArrayMEPCurveLine1_MEPCurveLine2 != null && this.CheckIfItIsMeanInTheMiddle(mepCurveToCheckWith, mepCurveToPlace, resultArrayMEPCurveLine1_MEPCurveLine2)) // knickt nur pipe2 um
            {
                pipe2NewId = this.CutAtIntersectionPoint(mepCurveToCheckWith, intersectionPoint);
            }

            // Reached when no branch applied or when CutAtIntersectionPoint found no connector at
            // the curve's end point.
            if (pipe1NewId == null && pipe2NewId == null)
            {
                return new List<ElementId>();
            }
            if (pipe1NewId != null)
            {
                newIds.Add(pipe1NewId);
            }
            if (pipe2NewId != null)
            {
                newIds.Add(pipe2NewId);
            }
            return newIds;
        }


        /// <summary>
        /// Ergänzt die Rohre an den Fittings passend.
        /// </summary>
        /// <param name="dtoNode"></param>
        public void FixDrivesToPipes(DTONode dtoNode)
        {
            // Collects locations whose owner element is not found in the document; they receive a
            // new owner after the split.
            List<DTONodeLocation> fittingNodes = new List<DTONodeLocation>();

            MEPCurve mepCurve1 = null;
            MEPCurve mepCurve2 = null;
            MEPCurve mepCurve3 = null;

            foreach (DTONodeLocation dtoLocation in dtoNode.NodeLocation)
            {
                Element element = null;
                // Only two cases look up an element. An old id equal to the negated owner id looks
                // up the old id, and an old id of 0 looks up the owner id. Any other location
                // counts as a fitting location.
                if (dtoLocation.OldOwnerElementId == -1 * dtoLocation.OwnerElementId)
                {
                    element = this.document.GetElement(new ElementId(dtoLocation.OldOwnerElementId));
                }
                if (dtoLocation.OldOwnerElementId == 0)
                {
                    element = this.document.GetElement(new ElementId(dtoLocation.OwnerElementId));
                }

                // Found elements fill the three curve slots in order, and from the fourth one on
                // mepCurve3 is overwritten. An element that is not an MEPCurve leaves its slot
                // null, so the next found element fills that slot again.
                if (element == null)
                    fittingNodes.Add(dtoLocation);
                else if (mepCurve1 == null)
                    mepCurve1 = element as MEPCurve;
                else if (mepCurve2 == null)
                    mepCurve2 = element as MEPCurve;
                else
                    mepCurve3 = element as MEPCurve;
            }

            //Idee: ich versuche zwei Kurven miteinander zu verbinden. Wenn dabei dann eine neue Entstanden ist, dann ist es okay.
            List<ElementId> newIdsPipe = this.Check4MepCurveFitting(mepCurve1, mepCurve2); // neue elemente Liste

            // If curves 1 and 2 produced no cut, curve 1 is tried against curve 3; a null curve
            // just yields an empty list.
            if (newIdsPipe.Count == 0)
            {
                newIdsPipe = this.Check4MepCurveFitting(mepCurve1, mepCurve3);
            }

            // Each fitting location takes the owner of the nearest connector on the first new
            // piece, in list order, that returns a connector. With no new pieces, the location ids
            // stay unchanged.
            foreach (DTONodeLocation ipoint in fittingNodes)
            {
                foreach (ElementId pipeId in newIdsPipe)
                {
                    Element pipe = this.document.GetElement(pipeId);
                    Connector pipeConnector = pipe == null ? null : MepModelStructureTools.GetNearestConnector(pipe, GeometryConverter.ToXyz(ipoint.Origin));
                    if (pipeConnector != null)
                    {
                        ipoint.OwnerElementId = pipeConnector.Owner.Id.IntegerValue;
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// Splits the curve into the shortened original and a new copy, leaving a 0.05 gap centred
        /// on the point. It returns the copy's id, or null when no connector sits at the curve's
        /// end point. For example, a line from (0,0,0) to (10,0,0) cut at (4,0,0) keeps 0 to 3.975,
        /// and the copy spans 4.025 to 10.
        /// </summary>
        private ElementId CutAtIntersectionPoint(MEPCurve kurve, XYZ intersectionPoint)
        {
            Element pipeCopy = null;
            var curve = this.GetMepCurveLine(kurve);
            var curveStartPoint = curve.GetEndPoint(0);
            var curveEndPoint = curve.GetEndPoint(1);

            // The end connector is needed so that whatever was attached at the far end can be
            // re-attached to the copy, which takes over that end.
            Connector endConnector = this.ReturnConnectorList(kurve, null).FirstOrDefault(pipeConnector => pipeConnector.Origin.IsAlmostEqualTo(curveEndPoint));
            if (endConnector == null)
            {
                return null;
            }

            // Read before the edits, which move the original's end away from this position.
            bool connectorWasConnected = endConnector.IsConnected;
            if (connectorWasConnected)
            {
                // The connector returned here is the one that the copy's end connector is joined
                // to below.
                endConnector = ConnectorTools.ConnectorUtils.FindConnectedConnectorOfOtherType(endConnector, ConnectorType.AllModes);
            }

            // Grouping both transactions and assimilating them makes the split a single undo step.
            // Any exception rolls both back and is rethrown.
            TransactionGroup transactionGroup = new TransactionGroup(document, "Split pipe");
            try
            {
                transactionGroup.Start();

                TransactionWrapper.Wrap(document, "Shorten pipe", () =>
                {
                    // originales element kürzen
                    XYZ newFirtsEndPoint = intersectionPoint - 0.025 * curve.Direction.Normalize();
                    // curve is reassigned here, so the copy step takes its direction from the
                    // shortened line, which points the same way as the original.
                    curve = Line.CreateBound(curveStartPoint, newFirtsEndPoint);

                    LocationCurve locationCurve = kurve.Location as LocationCurve;

                    if (locationCurve != null)
                    {
                        locationCurve.Curve = curve;
                    }
                });

                TransactionWrapper.Wrap(document, "Copy pipe", () =>
                {
                    // von dem orinalen element ein kopie erstellen
                    var curveCopyId = ElementTransformUtils.CopyElement(document, kurve.Id, XYZ.Zero).FirstOrDefault();
                    pipeCopy = document.GetElement(curveCopyId);

                    XYZ newSecondBeginPoint = intersectionPoint + 0.025 * curve.Direction.Normalize();
                    var line2 = Line.CreateBound(newSecondBeginPoint, curveEndPoint);
                    var locationCurveCopy = pipeCopy.Location as LocationCurve;
                    if (locationCurveCopy != null)
                    {
                        locationCurveCopy.Curve = line2;
                    }

                    // beim kopierten element, das originale element wieder verbinden
                    if (connectorWasConnected)
                    {
                        // Connects the copy's connector at the former end point to the saved
                        // connector; if no connector sits there, nothing is connected.
                        this.ReturnConnectorList(pipeCopy, null).FirstOrDefault(pipeConnector => pipeConnector.Origin.IsAlmostEqualTo(curveEndPoint))?.ConnectTo(endConnector);
                    }
                });

                transactionGroup.Assimilate();
            }
            catch
            {
                transactionGroup.RollBack();
                throw;
            }

            return pipeCopy?.Id;
        }

        /// <summary>
        /// Returns the element's connectors, filtered to allowedConnectorTypes unless that set is
        /// null. It returns null for a null element or on any exception, and an empty list when
        /// there is no connector manager.
        /// </summary>
        private List<Connector> ReturnConnectorList(Element mepElement, HashSet<ConnectorType> allowedConnectorTypes)
        {
            if (mepElement == null)
            {
                return null;
            }

            try
            {
                List<Connector> usedConnectors = new List<Connector>();
                ConnectorManager mepConnectorManager = ConnectorTools.ConnectorUtils.GetConnectorManager(mepElement);
                if (mepConnectorManager == null || mepConnectorManager.Connectors == null)
                {
                    return usedConnectors;
                }

                foreach (Connector conn in mepConnectorManager.Connectors)
                {
                    if (conn == null)
                    {
                        continue;
                    }
                    if (allowedConnectorTypes == null || allowedConnectorTypes.Contains(conn.ConnectorType))
                        usedConnectors.Add(conn);
                }
                return usedConnectors;
            }
            catch
            {
                return null;
            }
        }

        private Autodesk.Revit.DB.Line GetMepCurveLine(MEPCurve currentMepCurve)
        {
            // Only a bound straight line counts: a null curve, a location that is not a curve, or
            // a curve that is not a Line all give null.
            Autodesk.Revit.DB.Line linePipe = ((currentMepCurve == null ? null : currentMepCurve.Location) as LocationCurve)?.Curve as Autodesk.Revit.DB.Line;

            if (linePipe == null)
            {
                return null;
            }

            if (!linePipe.IsBound)
            {
                return null;
            }
            return linePipe;
        }

        /// <summary>
        /// Builds an infinite line through the curve's origin along its direction, used to find
        /// where curves would meet if extended. Returns null when the curve is not a bound line.
        /// </summary>
        private Autodesk.Revit.DB.Line Get4MepCurveLineFictitiousLine(MEPCurve currentMepCurve)
        {
            Autodesk.Revit.DB.Line line = this.GetMepCurveLine(currentMepCurve);
            if (line == null)
            {
                return null;
            }
            Autodesk.Revit.DB.XYZ origin = line.Origin;
            Autodesk.Revit.DB.XYZ direction = line.Direction;
            return Autodesk.Revit.DB.Line.CreateUnbound(origin, direction);
        }

        /// <summary>
        /// Returns true when the point is farther from the first curve's nearest connector than 1.5
        /// × the second curve's diameter + short-curve tolerance + 0.025. For a diameter of 0.2,
        /// the limit is 0.325 plus the tolerance.
        /// </summary>
        private bool CheckIfItIsMeanInTheMiddle(MEPCurve firstMEPCurve, MEPCurve secondMEPCurve, IntersectionResultArray intersectionResultArray)
        {
            List<Connector> connectors = this.ReturnConnectorList(firstMEPCurve, null);
            XYZ z = (intersectionResultArray[0]).XYZPoint;

            // Picks the connector whose origin is closest to the intersection point.
            Connector orderedConnector = connectors.Select(c => new { c, distance = c.Origin.DistanceTo(z) }).OrderBy(cand => cand.distance).Select(cand => cand.c).FirstOrDefault();

            if (z.DistanceTo(orderedConnector.Origin) <= secondMEPCurve.Diameter * 1.5 + this.document.Application.ShortCurveTolerance + 0.025) // von mir aus bleibt die sicherheit drin wie soll ansonsten etwas entstehen
            {
                return false;
            }
            return true;
        }
    }
}
