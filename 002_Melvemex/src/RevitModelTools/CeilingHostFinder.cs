using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RevitModelTools
{
    // Ceiling type floor family that will be used for intersection checking.
    public class CeilingHostFinder : HostObjectFinder<CeilingAndFloor>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CeilingHostFinder(Document doc) : base(doc)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<CeilingAndFloor> GetCandidateHosts(XYZ point)
        {
            // Ignores the point and returns whatever the base helper yields for this finder's
            // filter, so selection by position happens in the base class, not here.
            return GetHostsOnGenerationLevel();
        }

        // Define the element quick filter class to filter ceilings in the link documents.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ElementQuickFilter GetCategoryFilter()
        {
            // Matches by category only, so every ceiling in a linked document passes this quick
            // filter regardless of type.
            return new ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_Ceilings);
        }

        // Return the first ceiling found at the point in the link documents.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostProjection<CeilingAndFloor> FindHost(XYZ point)
        {
            // Yields null when nothing is found at the point; callers must check before use.
            return base.FindHostProjections(point).FirstOrDefault();
        }
    }
}
