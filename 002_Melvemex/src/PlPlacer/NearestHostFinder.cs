/*
 * Finds the host object whose face lies nearest to a point, within a distance limit given in
 * millimetres. Candidate hosts come from GetCandidateHosts through the base finder's
 * FindHostProjections. FindNearest then weighs the first of those within the limit against the
 * match from FindNearestInLinks, and keeps the closer one.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using RevitModelTools;

namespace PlPlacer
{
    public partial class NearestHostFinder : HostObjectFinder<HostObject>
    {
        ElementId firstFilterId;
        ElementId secondFilterId;
        /// <summary>
        /// In millimetres; it is converted to feet only where projection distances are compared.
        /// </summary>
        double maxDistance;

        public NearestHostFinder(Document document, ElementId firstFilterId, ElementId secondFilterId, double maxDistance) : base(document)
        {
            this.firstFilterId = firstFilterId;
            this.secondFilterId = secondFilterId;
            this.maxDistance = maxDistance;
        }

        protected override IEnumerable<HostObject> GetCandidateHosts(XYZ point)
        {
            return GetHostsNearPoint(firstFilterId, secondFilterId, point, maxDistance);
        }

        public HostProjection<HostObject> FindNearest(XYZ point)
        {
            var maxDistanceFeet = LengthConversion.MillimetresToFeet(maxDistance);
            // Only each host's first face projection is checked, and only the first host under the
            // limit is kept, so the order from FindHostProjections decides the base match.
            var baseMatch = base.FindHostProjections(point).FirstOrDefault(item => item.GetFaceProjections().First().GetProjection().Distance < maxDistanceFeet);
            var closestMatch = FindNearestInLinks(point, maxDistance);
            if (baseMatch == null) { return closestMatch; }
            if (closestMatch == null) { return baseMatch; }
            // When the two distances are equal, the result of FindNearestInLinks is returned.
            if (!(baseMatch.GetFaceProjections().First().GetProjection().Distance < closestMatch.GetFaceProjections().First().GetProjection().Distance)) { return closestMatch; }
            return baseMatch;
        }
    }
}
