/*
 * Extension methods for Revit BoundingBoxXYZ that move between the box's local frame and model
 * space. Contains brings a model point into the box frame before testing it. GetCorners maps the
 * eight local corners out to model space, and ToOutline takes the axis-aligned extent of those
 * corners. Union grows the box in place, axis by axis, and also updates its enabled flags.
 */
namespace BrarivoPlPlacer.Exts
{
#region namespaces
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
#endregion namespaces

	public static class BoundingBoxXYZExts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Contains(this BoundingBoxXYZ box, XYZ point)
		{
			// Min and Max are stored in the box's own frame, so the point goes through the inverse
			// Transform first; points exactly on a face count as inside.
			XYZ pnt = box.Transform.Inverse.OfPoint(point);
			return pnt.X >= box.Min.X && pnt.X <= box.Max.X && pnt.Y >= box.Min.Y && pnt.Y <= box.Max.Y
			       && pnt.Z >= box.Min.Z && pnt.Z <= box.Max.Z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Outline ToOutline(this BoundingBoxXYZ box)
		{
			// For a rotated box the outline encloses all eight transformed corners, so it can be
			// larger than the box: a 2 by 2 square turned 45 degrees gives an outline about 2.83
			// wide.
			List<XYZ> corners = box.GetCorners();
			double minX =
				Enumerable.Min<XYZ>(corners, (XYZ pnt) => pnt.X);
			double minY =
				Enumerable.Min<XYZ>(corners, (XYZ pnt) => pnt.Y);
			double minZ =
				Enumerable.Min<XYZ>(corners, (XYZ pnt) => pnt.Z);
			double maxX =
				Enumerable.Max<XYZ>(corners, (XYZ pnt) => pnt.X);
			double maxY =
				Enumerable.Max<XYZ>(corners, (XYZ pnt) => pnt.Y);
			double maxZ =
				Enumerable.Max<XYZ>(corners, (XYZ pnt) => pnt.Z);
			return new Outline(new XYZ(minX, minY,
				minZ), new XYZ(maxX,
				maxY, maxZ));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<XYZ> GetCorners(
			this BoundingBoxXYZ box)
		{
			// Each combination of Min and Max coordinates appears once, and each is mapped through
			// Transform into model coordinates.
			return new List<XYZ>
			{
				box.Transform.OfPoint(box.Min),
				box.Transform.OfPoint(new XYZ(box.Min.X, box.Min.Y, box.Max.Z)),
				box.Transform.OfPoint(new XYZ(box.Min.X, box.Max.Y, box.Max.Z)),
				box.Transform.OfPoint(new XYZ(box.Min.X, box.Max.Y, box.Min.Z)),
				box.Transform.OfPoint(new XYZ(box.Max.X, box.Min.Y, box.Min.Z)),
				box.Transform.OfPoint(new XYZ(box.Max.X, box.Min.Y, box.Max.Z)),
				box.Transform.OfPoint(box.Max),
				box.Transform.OfPoint(new XYZ(box.Max.X, box.Max.Y, box.Min.Z))
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Union(this BoundingBoxXYZ box, BoundingBoxXYZ other)
		{
			// Bound 0 is Min and bound 1 is Max; the stored values are compared directly, with
			// neither Transform applied.
			foreach (int bound in new[] { 0, 1 })
			{
				double[] values = new double[3];
				foreach (int axis in new[] { 0, 1, 2 })
				{
					// The value from other is taken only when other and its bound on this axis are
					// enabled, and either box has that bound disabled or other reaches further (a
					// smaller Min or a larger Max).
					if (other.Enabled && other.get_BoundEnabled(bound, axis)
					             && (!box.get_BoundEnabled(bound, axis)
					                 || bound == 0 && other.get_Bounds(bound)[axis] < box.get_Bounds(bound)[axis]
					                 || bound == 1 && other.get_Bounds(bound)[axis] > box.get_Bounds(bound)[axis]))
					{
						values[axis] = other.get_Bounds(bound)[axis];
						box.Enabled = true;
						box.set_BoundEnabled(bound, axis, true);
					}
					else
					{
						values[axis] = box.get_Bounds(bound)[axis];
					}
				}

				// All three axes are gathered before the write, because set_Bounds replaces the
				// whole point.
				box.set_Bounds(bound, ToXYZ(values));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static XYZ ToXYZ(IEnumerable<double> values)
		{
			// Expects at least three values, in X, Y, Z order.
			return new XYZ(Enumerable.ElementAt<double>(values, 0),
				Enumerable.ElementAt<double>(values, 1),
				Enumerable.ElementAt<double>(values, 2));
		}
	}
}
