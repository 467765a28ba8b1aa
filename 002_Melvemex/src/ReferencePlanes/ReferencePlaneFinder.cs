/*
 * Searches a Revit document for the first reference plane that matches a given point and normal
 * direction, or returns null when no plane matches.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ReferencePlanes
{
	public class ReferencePlaneFinder
	{
		public ReferencePlaneFinder(Document document, double offset)
		{
			this.document = document;
			this.offset = offset;
		}

		private IEnumerable<ReferencePlane> GetReferencePlanes()
		{
			return from ReferencePlane element in new FilteredElementCollector(this.document).OfCategory(BuiltInCategory.OST_CLines).OfClass(typeof(ReferencePlane))
				   select element;
		}

		public ReferencePlane FindReferencePlane(XYZ point, XYZ normal)
		{
			ReferencePlane referencePlane = null;
			foreach (ReferencePlane candidate in this.GetReferencePlanes())
			{
				// Both normals are unit length before comparison, so an opposite normal differs by
				// about 2 and is rejected. Projecting the plane origin onto the line through point
				// along the normal gives the point's distance to the plane, which must be under
				// 0.001.
				if (candidate.Normal.Normalize().DistanceTo(normal.Normalize()) < 0.001 &&
					Line.CreateUnbound(point, candidate.Normal).Project(candidate.GetPlane().Origin).XYZPoint.DistanceTo(point) < 0.001)
				{
					referencePlane = candidate;
					break;
				}
			}
			return referencePlane;
		}

		private Document document;

		private double offset;
	}
}
