using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace RevitModelTools
{
    // Floor type floor family that will be used for intersection checking.
    public class FloorHostFinder : HostObjectFinder<Floor>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FloorHostFinder(Document doc) : base(doc)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<Floor> GetCandidateHosts(XYZ point)
        {
            // Same pattern as the ceiling finder: the point is not used here, so any narrowing by
            // location is left to the base class.
            return GetHostsOnGenerationLevel();
        }

        // Define the element quick filter class to filter floor family in the link documents.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ElementQuickFilter GetCategoryFilter()
        {
            // Category filter only; any element in the floors category passes, not just instances
            // of the Floor class.
            return new ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_Floors);
        }

        // Return the first floor found at the point in the link documents.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostProjection<Floor> FindHost(XYZ vtPoint)
        {
            // Only the first match is kept, and the result is null when no floor is found at the
            // point.
            return base.FindHostProjections(vtPoint).FirstOrDefault();
        }
    }
}
