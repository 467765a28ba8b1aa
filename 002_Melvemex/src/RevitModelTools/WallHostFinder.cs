using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace RevitModelTools
{
    // Wall type family that will be used for intersection checking.
    public class WallHostFinder : HostObjectFinder<Wall>
    {
        // Link document element id.
        private ElementId linkDocumentId;
        // Link element id.
        private ElementId linkElementId;
        // Max distance between wall.
        private double maxDistance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WallHostFinder(Document doc, ElementId linkDocumentId, ElementId linkElementId, double maxDistance) : base(doc)
        {
            this.linkDocumentId = linkDocumentId;
            this.linkElementId = linkElementId;
            this.maxDistance = maxDistance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<Wall> GetCandidateHosts(XYZ point)
        {
            // Passes the stored link ids and distance so the base search is limited to one linked
            // instance and a range around the point.
            return GetHostsNearPoint(this.linkDocumentId, this.linkElementId, point, this.maxDistance);
        }

        // Define the element quick filter class to filter wall family in the link documents.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ElementQuickFilter GetCategoryFilter()
        {
            return new ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_Walls);
        }

        // Return the first wall in the link documents that lies closer than the max distance.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostProjection<Wall> FindHost(XYZ point)
        {
            // The stored distance goes through a conversion first, since the comparison below is
            // made in feet, the internal length unit of the API.
            double maxDistanceFeet = LengthConversion.MillimetresToFeet(this.maxDistance);
            // Only the distance of the first item's first entry is tested, so each candidate must
            // have at least one entry or First throws. The result is null when none is closer than
            // the limit; a distance equal to the limit fails the test.
            return base.FindHostProjections(point).FirstOrDefault((HostProjection<Wall> item) => item.GetFaceProjections().First().GetProjection().Distance < maxDistanceFeet);
        }
    }
}
