// system
using System;
using System.Linq;
using System.Runtime.CompilerServices;

// additional
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public static class ConnectorExtensions
    {
        /// <summary>
        /// Check if connectors are the same type and shape, e.g. radius or width and height.
        /// Does NOT check Domain or ConnectorType.
        /// </summary>
        /// <param name="connector"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SameTypeAndShape(this Connector connector, Connector other)
        {
            // The 0.01 default tolerance is in Revit internal units (feet), so sizes within about
            // 3 mm count as equal.
            return connector.SameTypeAndShape(other, 0.01);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SameTypeAndShape(this Connector connector, Connector other, double tol)
        {
            ConnectorProfileType aShape = connector.Shape;
            ConnectorProfileType bShape = other.Shape;

            if (aShape != bShape)
                return false;

            // Circle
            if (aShape == ConnectorProfileType.Round)
            {
                // Round connectors compare only radius; reading Width or Height on a round profile
                // is not done.
                if (Math.Abs(connector.Radius - other.Radius) > tol)
                    return false;
            }
            else
            {
                // Rectangular and oval profiles must match in both width and height within tol.
                if (Math.Abs(connector.Width - other.Width) > tol ||
                    Math.Abs(connector.Height - other.Height) > tol)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the intersection point of two opposite directed connectors.
        /// Otherwise null.
        /// </summary>
        /// <param name="connector"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ GetOppositeIntersectionPoint(this Connector connector, Connector other)
        {
            // Any API failure, such as a zero origin distance making CreateBound throw, ends as
            // null.
            try
            {
                // Each ray is twice the origin distance, so rays pointing toward each other always
                // overlap before either ends; e.g. origins 3 apart give rays of length 6.
                double length = (connector.Origin - other.Origin).GetLength() * 2;
                Line aLine = Line.CreateBound(connector.Origin, connector.Origin + connector.CoordinateSystem.BasisZ * length);
                Line bLine = Line.CreateBound(other.Origin, other.Origin + other.CoordinateSystem.BasisZ * length);
                IntersectionResultArray results;
                aLine.Intersect(bLine, out results);

                // Only a single point counts; overlapping collinear rays or no hit give null.
                if (results != null && results.Size == 1)
                    return results.get_Item(0).XYZPoint;
            }
            catch
            {
                // do nothing
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EqualBasis(this Connector connector, Connector other)
        {
            // Two unbound lines along each BasisZ; the check is true when both sample points of
            // the second line lie on the first, meaning the axes are collinear within 1e-3
            // whatever their direction.
            Line angleVector0 = Line.CreateUnbound(connector.Origin, connector.CoordinateSystem.BasisZ);
            Line angleVector1 = Line.CreateUnbound(other.Origin, other.CoordinateSystem.BasisZ);
            return Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.EqualDoubles(0, angleVector0.Distance(angleVector1.Evaluate(0, false)), 1e-3) &&
                   Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.EqualDoubles(0, angleVector0.Distance(angleVector1.Evaluate(1, false)), 1e-3);
        }

        /// <summary>
        /// Get the non-owner connected reference with a specific connector type.
        /// </summary>
        /// <param name="connector"></param>
        /// <param name="connectorType"></param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Connector GetOtherReference(this Connector connector, ConnectorType connectorType, bool matchType)
        {
            try
            {
                if (connector == null)
                    return null;

                foreach (Connector refCon in connector.AllRefs)
                {
                    // Owner ids are compared so that references back to the same element are
                    // skipped.
                    if (refCon != null && refCon.Owner.Id.IntegerValue != connector.Owner.Id.IntegerValue)
                    {
                        // With matchType false the first connected reference whose type differs
                        // from connectorType is returned instead.
                        if ((matchType ? refCon.ConnectorType == connectorType : refCon.ConnectorType != connectorType) &&
                            refCon.IsConnectedTo(connector))
                            return refCon;
                    }
                }
            }
            catch (Exception ex)
            {
                Melvemex.MiriNor.Shared.Revit.BL.Platform.Logger.LogException(ex);
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasConnectionToElement(this Connector connector, Element element)
        {
            try
            {
                // Null element throws inside the try and ends as false after logging.
                return connector.AllRefs.Cast<Connector>().Any(refCon => refCon != null && refCon.Owner.Id.IntegerValue == element.Id.IntegerValue);
            }
            catch (Exception ex)
            {
                Melvemex.MiriNor.Shared.Revit.BL.Platform.Logger.LogException(ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Connector GetOtherReference(this Connector connector, ConnectorType connectorType)
        {
            return connector.GetOtherReference(connectorType, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveByConnector(this Connector connector, Connector target)
        {
            // Rotation comes first because it turns the element about the connector origin, which
            // moves the origin; the translation must be measured after.
            connector.ApplyRotationByZAxis(target.CoordinateSystem.BasisZ.Negate());

            // Target BasisZ is negated so the two connectors face each other once aligned.
            var translation = target.Origin - connector.Origin;
            connector.Owner.Location.Move(translation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyRotationByZAxis(this Connector connector, XYZ direction)
        {
            var zAxis = connector.CoordinateSystem.BasisZ;

            // Sign of axis mirrored
            if (Math.Abs(zAxis.AngleTo(direction) - Math.PI) < 0.001)
            {
                connector.Owner.RotateElementXYZ(connector.Origin, connector.CoordinateSystem.BasisX, Math.PI);
            }
            else
            {
                var rotationAxis = direction.CrossProduct(zAxis).Normalize();
                // Parallel directions also give a zero axis; the connector is already aligned and
                // nothing is rotated.
                if (rotationAxis.IsZeroLength())
                    return;

                // The signed angle about the cross-product axis gives the rotation that carries
                // BasisZ onto direction.
                var angle = zAxis.AngleOnPlaneTo(direction, rotationAxis);
                connector.Owner.RotateElementXYZ(connector.Origin, rotationAxis, angle);
            }
        }
    }
}
