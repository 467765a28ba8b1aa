using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Linq;

namespace RevitModelTools
{
    /// <summary>
    /// Extensions for Autodesk.Revit.DB.BoundingBoxXYZ types.
    /// </summary>
    public static class GeometryRcExtensions
    {
        #region BoundingBox Extentions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBoxXYZ CreateBoundingBox(XYZ a, XYZ b)
        {
            // a and b can be any two opposite corners, because Min and Max are sorted per axis.
            // The transform stays at its default.
            return new BoundingBoxXYZ
            {
                Max = new XYZ(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z)),
                Min = new XYZ(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z))
            };
        }

        /// <summary>
        ///     Inflate BBox by <paramref name="val"/> amount
        /// </summary>
        /// <param name="bBox"></param>
        /// <param name="val"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Inflate(this BoundingBoxXYZ bBox, double val)
        {
            // A negative val shrinks the box. If it exceeds half an extent, Min ends up above Max
            // on that axis.
            var d = new XYZ(val, val, val);
            bBox.Max += d;
            bBox.Min -= d;
        }

        /// <summary>
        ///     Expand BBox max and min points by the other BBox max and min points
        /// </summary>
        /// <param name="bb"></param>
        /// <param name="other"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExpandBy(
            this BoundingBoxXYZ bb,
            BoundingBoxXYZ other)
        {
            if (other == null)
            {
                return;
            }
            // The merge uses raw Min and Max in each box's own coordinates, and both transforms
            // are ignored. The result is only meaningful when the two boxes share a transform.
            double minX = Math.Min(bb.Min.X, other.Min.X);
            double minY = Math.Min(bb.Min.Y, other.Min.Y);
            double minZ = Math.Min(bb.Min.Z, other.Min.Z);

            double maxX = Math.Max(bb.Max.X, other.Max.X);
            double maxY = Math.Max(bb.Max.Y, other.Max.Y);
            double maxZ = Math.Max(bb.Max.Z, other.Max.Z);

            bb.Min = new XYZ(minX, minY, minZ);
            bb.Max = new XYZ(maxX, maxY, maxZ);
        }

        /// <summary>
        ///     Expend the current BoundingBox by the other one, returns new BB where it respected absolute position
        /// </summary>
        /// <param name="thisBb"></param>
        /// <param name="otherBb"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExpandByAbsolute(this BoundingBoxXYZ thisBb,
            BoundingBoxXYZ otherBb)
        {
            if (otherBb == null)
            {
                return;
            }
            // Both boxes are first turned into world-space axis-aligned outlines, so rotated boxes
            // are merged by their enclosing extents.
            var thisOutline = thisBb.ToOutline();
            var otherOutline = otherBb.ToOutline();

            var minX = Math.Min(thisOutline.MinimumPoint.X, otherOutline.MinimumPoint.X);
            var minY = Math.Min(thisOutline.MinimumPoint.Y, otherOutline.MinimumPoint.Y);
            var minZ = Math.Min(thisOutline.MinimumPoint.Z, otherOutline.MinimumPoint.Z);
            var maxX = Math.Max(thisOutline.MaximumPoint.X, otherOutline.MaximumPoint.X);
            var maxY = Math.Max(thisOutline.MaximumPoint.Y, otherOutline.MaximumPoint.Y);
            var maxZ = Math.Max(thisOutline.MaximumPoint.Z, otherOutline.MaximumPoint.Z);

            thisBb.Min = new XYZ(minX, minY, minZ);
            thisBb.Max = new XYZ(maxX, maxY, maxZ);
            // Min and Max now hold world coordinates, so the transform is reset. Otherwise it
            // would be applied to them a second time.
            thisBb.Transform = Transform.Identity;
        }

        /// <summary>
        ///     Convert bbox to bbox uv
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBoxUV ToBoundingBoxUV(this BoundingBoxXYZ bBox)
        {
            // Z and the transform are dropped. The UV box is the local XY extent only.
            return new BoundingBoxUV(bBox.Min.X, bBox.Min.Y, bBox.Max.X, bBox.Max.Y);
        }

        /// <summary>
        ///     Deep Copy of Autodesk.Revit.DB.BoundingBoxXYZ Instance
        /// </summary>
        /// <param name="bBox">: Instance that should be copied</param>
        /// <returns>: New instance of BoundingBoxXYZ</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBoxXYZ DeepCopy(this BoundingBoxXYZ bBox)
        {
            // The whole transform, origin and basis, is carried over to the copy.
            return new BoundingBoxXYZ
            {
                Min = PointHelpers.Copy(bBox.Min),
                Max = PointHelpers.Copy(bBox.Max),
                Transform = new Transform(bBox.Transform)
            };
        }

        /// <summary>
        ///     Check if the current BBox Equals to target one
        /// </summary>
        /// <param name="thisBBox">: Sourse BBox</param>
        /// <param name="target">: BBox for comparision</param>
        /// <param name="accuracy">: Comparision precision</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEqualTo(this BoundingBoxXYZ thisBBox,
            BoundingBoxXYZ target, double accuracy = 1e-5)
        {
            //Min
            if (Math.Abs(thisBBox.Min.X - target.Min.X) > accuracy ||
                Math.Abs(thisBBox.Min.Y - target.Min.Y) > accuracy ||
                Math.Abs(thisBBox.Min.Z - target.Min.Z) > accuracy)
            {
                // Each coordinate may differ by up to accuracy. Transforms are not compared, so
                // boxes placed differently can still be equal.
                return false;
            }

            //Max 
            if (Math.Abs(thisBBox.Max.X - target.Max.X) > accuracy ||
                Math.Abs(thisBBox.Max.Y - target.Max.Y) > accuracy ||
                Math.Abs(thisBBox.Max.Z - target.Max.Z) > accuracy)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Check that current Bbox is lower than another, compares both points 
        /// </summary>
        /// <param name="thisBBox">: Sourse BBox</param>
        /// <param name="target">: BBox for comparision</param>
        /// <param name="accuracy">: Comparision precision</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ComparePosition(this BoundingBoxXYZ thisBBox,
            BoundingBoxXYZ target, double accuracy = 1e-5)
        {
            // Ordering uses Min.X ascending first, then Max.Y descending, so a box with the higher
            // top sorts first. For example, Min.X values 0 and 0.000001 are within accuracy and
            // tie, and the Max.Y values decide. Z is never considered.
            if (thisBBox.Min.X > target.Min.X + accuracy)
            {
                return 1;
            }
            else if (target.Min.X > thisBBox.Min.X + accuracy)
            {
                return -1;
            }
            if (target.Max.Y > thisBBox.Max.Y + accuracy)
            {
                return 1;
            }
            else if (thisBBox.Max.Y > target.Max.Y + accuracy)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        ///     Check if source BoundingBox contains target point
        /// </summary>
        /// <param name="thisBBox">: Sourse instance</param>
        /// <param name="point">: This point should be located inside <paramref name="thisBBox"/></param>
        /// <returns>Result of evaluation</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsPoint(this BoundingBoxXYZ thisBBox, XYZ point)
        {
            // The point is mapped into the box's local frame, so rotated or moved boxes are tested
            // correctly. Bounds are inclusive and no tolerance is applied.
            var p = thisBBox.Transform.Inverse.OfPoint(point);

            // The negated comparisons also reject a point with any NaN coordinate.
            if (!(p.X >= thisBBox.Min.X)
                || !(p.X <= thisBBox.Max.X)
                || !(p.Y >= thisBBox.Min.Y)
                || !(p.Y <= thisBBox.Max.Y)
                || !(p.Z >= thisBBox.Min.Z)
                || !(p.Z <= thisBBox.Max.Z))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Comparison specified point to source bounding box coordinates
        /// </summary>
        /// <param name="thisBBox"></param>
        /// <param name="testPoint"></param>
        /// <param name="accuracy"></param>
        /// <returns>True if <paramref name="thisBBox"/> contains input <paramref name="testPoint"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsPointXY(this BoundingBoxXYZ thisBBox,
            XYZ testPoint, double accuracy = 1e-5)
        {
            // Z and the transform are ignored. The point is compared with local Min and Max in XY,
            // widened by accuracy on every side.
            if (testPoint.X < thisBBox.Min.X - accuracy || testPoint.X > thisBBox.Max.X + accuracy ||
                testPoint.Y < thisBBox.Min.Y - accuracy || testPoint.Y > thisBBox.Max.Y + accuracy)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Comparison specified bbox to source bounding box coordinates
        /// </summary>
        /// <param name="thisBBox">: Current bbox</param>
        /// <param name="testBBox">: Target bbox</param>
        /// <param name="accuracy">: comparision precision</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsBoundingBoxXY(this BoundingBoxXYZ thisBBox,
            BoundingBoxXYZ testBBox, double accuracy = 1e-5)
        {
            XYZ testMin = testBBox.Min;
            XYZ testMax = testBBox.Max;
            // Both test corners must lie inside this box's XY extent, within accuracy. Z and both
            // transforms are ignored.
            if (testMin.X < thisBBox.Min.X - accuracy || testMin.X > thisBBox.Max.X + accuracy ||
                testMin.Y < thisBBox.Min.Y - accuracy || testMin.Y > thisBBox.Max.Y + accuracy ||
                testMax.X < thisBBox.Min.X - accuracy || testMax.X > thisBBox.Max.X + accuracy ||
                testMax.Y < thisBBox.Min.Y - accuracy || testMax.Y > thisBBox.Max.Y + accuracy)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Returns bbox corners in their absolut coordinates 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<XYZ> GetAbsoluteCorners(this BoundingBoxXYZ bb)
        {
            // The corner order is fixed: 0 Min, 1 (minX,minY,maxZ), 2 (minX,maxY,maxZ), 3
            // (minX,maxY,minZ), 4 (maxX,minY,minZ), 5 (maxX,minY,maxZ), 6 Max, 7 (maxX,maxY,minZ).
            // GetFaceCentersAndNormals indexes into this order.
            var lst = new List<XYZ>
            {
                bb.Transform.OfPoint(bb.Min),
                bb.Transform.OfPoint(new XYZ(bb.Min.X, bb.Min.Y, bb.Max.Z)),
                bb.Transform.OfPoint(new XYZ(bb.Min.X, bb.Max.Y, bb.Max.Z)),
                bb.Transform.OfPoint(new XYZ(bb.Min.X, bb.Max.Y, bb.Min.Z)),
                bb.Transform.OfPoint(new XYZ(bb.Max.X, bb.Min.Y, bb.Min.Z)),
                bb.Transform.OfPoint(new XYZ(bb.Max.X, bb.Min.Y, bb.Max.Z)),
                bb.Transform.OfPoint(bb.Max),
                bb.Transform.OfPoint(new XYZ(bb.Max.X, bb.Max.Y, bb.Min.Z))
            };

            return lst;
        }

        /// <summary>
        ///     Пересчет 6 граней bb в список кортежей: центр грани и нормаль к ней
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<XYZ, XYZ>> GetFaceCentersAndNormals(this BoundingBoxXYZ a)
        {
            // The midpoint of the transformed Min and Max is the box centre, and it stays valid
            // under rotation.
            var absolutCenter = (a.Transform.OfPoint(a.Min) + a.Transform.OfPoint(a.Max)) / 2;
            var absoluteCorners = a.GetAbsoluteCorners();

            // Позиция центра грани, нормаль
            var facesOfBBox = new List<Tuple<XYZ, XYZ>>();

            // 6-1, 7-0, 5-0, 6-4, 6-3, 2-0
            var rectList = new List<Tuple<int, int>>
                {
                    new Tuple<int, int>(6, 1), new Tuple<int, int>(7, 0),
                    new Tuple<int, int>(5, 0), new Tuple<int, int>(6, 4),
                    new Tuple<int, int>(6, 3), new Tuple<int, int>(2, 0)
                };

            rectList.ForEach(rect =>
            {
                var center = ((absoluteCorners[rect.Item1] + absoluteCorners[rect.Item2]) / 2);
                // The vector from the box centre to a face centre points straight out of that
                // face, so it serves as the outward normal. A box with zero thickness on an axis
                // gives a zero vector for the two faces on that axis.
                facesOfBBox.Add(new Tuple<XYZ, XYZ>(center,
                    (center - absolutCenter).Normalize()));
            });

            return facesOfBBox;
        }

        /// <summary>
        ///     Converts Axis-Aligned bounding box to outline in absolute cordinate space.
        /// </summary>
        /// <param name="a">: Transrormable Bounding Box</param>
        /// <returns>: Outline instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Outline ToOutline(this BoundingBoxXYZ a)
        {
            // All eight transformed corners are reduced to their world-space extremes. A rotated
            // box yields the larger axis-aligned box that encloses it.
            var points = a.GetAbsoluteCorners();
            var min1 = points.Min(pnt => pnt.X);
            var min2 = points.Min(pnt => pnt.Y);
            var min3 = points.Min(pnt => pnt.Z);
            var max1 = points.Max(pnt => pnt.X);
            var max2 = points.Max(pnt => pnt.Y);
            var max3 = points.Max(pnt => pnt.Z);
            return new Outline(new XYZ(min1, min2, min3), new XYZ(max1, max2, max3));
        }
        #endregion BoundingBox Extentions
    }
}
