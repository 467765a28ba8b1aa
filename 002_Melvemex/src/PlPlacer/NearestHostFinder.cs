using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace PlPlacer
{
    public class NearestHostFinder : ElementFinder<HostObject>
    {
        ElementId firstFilterId;
        ElementId secondFilterId;
        double maxDistance;

        public NearestHostFinder(Document document, ElementId firstFilterId, ElementId secondFilterId, double maxDistance) : base(document)
        {
            this.firstFilterId = firstFilterId;
            this.secondFilterId = secondFilterId;
            this.maxDistance = maxDistance;
        }

        protected override IEnumerable<HostObject> FindCandidates(XYZ point)
        {
            return FindHostObjects(firstFilterId, secondFilterId, point, maxDistance);
        }

        public ElementMatch<HostObject> FindNearest(XYZ point)
        {
            var maxDistanceFeet = UnitHelper.ToFeet(maxDistance);
            // Candidates are kept only when the first intersection lies closer than the limit,
            // which is converted to feet first.
            var baseMatch = base.FindNearest(point).FirstOrDefault(item => item.GetIntersections().First().GetResult().Distance < maxDistanceFeet);
            var closestMatch = FindClosest(point, maxDistance);
            if (baseMatch == null) { return closestMatch; }
            if (closestMatch == null) { return baseMatch; }
            // When the two distances are equal, the result of FindClosest is returned.
            if (!(baseMatch.GetIntersections().First().GetResult().Distance < closestMatch.GetIntersections().First().GetResult().Distance)) { return closestMatch; }
            return baseMatch;
        }
    }
}
