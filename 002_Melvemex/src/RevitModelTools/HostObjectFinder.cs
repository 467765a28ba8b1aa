using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace RevitModelTools
{
    /// <summary>
    /// Base for finding host elements of one class near a point; subclasses choose the candidate
    /// set and the category filter, which every query here combines with the class filter.
    /// </summary>
    public abstract class HostObjectFinder<THost> where THost : HostObject
    {
        private Document document;

        protected abstract IEnumerable<THost> GetCandidateHosts(XYZ point);

        protected abstract ElementQuickFilter GetCategoryFilter();

        protected Document GetDocument() => document;

        public HostObjectFinder(Document doc)
        {
            document = doc;
        }

        protected IEnumerable<THost> GetHostsOnLevel(ElementId levelId) => from THost e in new FilteredElementCollector(GetDocument()).WherePasses(GetCategoryFilter()).OfClass(typeof(THost)).WherePasses(new ElementLevelFilter(levelId))
                                                                        select e;

        protected IEnumerable<THost> GetHostsOnGenerationLevel()
        {
            ElementId levelId = PlPlacer.ViewHistoryTracker.Instance.GetLastSupportedView(GetDocument()).GenLevel.Id;
            return GetHostsOnLevel(levelId);
        }

        public HostProjection<THost> FindNearestInLinks(XYZ point, double radius)
        {
            HostProjection<THost> nearest = null;
            // The list is materialized before the loop. Only instances whose type resolves to a
            // RevitLinkType are searched, and unloaded links, whose link document is null, are
            // skipped.
            foreach (RevitLinkInstance inst in ElementQueries.GetElementsOfClass<RevitLinkInstance>(document).ToList())
            {
                if (document.GetElement(inst.GetTypeId()) is RevitLinkType)
                {
                    Document linkDocument = inst.GetLinkDocument();
                    if (linkDocument != null)
                    {
                        // The point is moved into the link's coordinates because elements are
                        // collected and projected in the link document.
                        XYZ xyzPoint = inst.GetTransform().Inverse.OfPoint(point);
                        IEnumerable<THost> list = (from THost e in new FilteredElementCollector(linkDocument).WherePasses(GetCategoryFilter()).OfClass(typeof(THost)).WherePasses(CreateBoundingBoxFilter(xyzPoint, radius))
                                                   select e).ToList();
                        if (list != null)
                        {
                            // Only the closest host per link is kept, since FindHostProjections
                            // returns hosts sorted by their nearest face distance.
                            HostProjection<THost> candidate = FindHostProjections(xyzPoint, list).FirstOrDefault();
                            if (candidate != null && candidate.GetFaceProjections().Any())
                            {
                                // Face projections are computed in link coordinates; they are
                                // handed the link instance here before being compared or returned.
                                candidate.GetFaceProjections().ForEach(item => item.SetLinkInstance(inst));
                                // A later link replaces the current result only when strictly
                                // closer, so on a tie the first link found wins.
                                if (nearest == null || nearest.GetFaceProjections().First().GetProjection().Distance > candidate.GetFaceProjections().First().GetProjection().Distance)
                                {
                                    nearest = candidate;
                                }
                            }
                        }
                    }
                }
            }
            // Null when no link holds a host with a face onto which the point projects.
            return nearest;
        }

        /// <summary>
        /// When the view id check passes, the whole document is searched rather than the view.
        /// </summary>
        protected IEnumerable<THost> GetHostsNearPoint(ElementId viewId, ElementId levelId, XYZ point, double radius) => from THost e in ((ElementIdExtensions.IsNullOrInvalid(viewId) ? new FilteredElementCollector(document) : new FilteredElementCollector(document, viewId)).WherePasses(GetCategoryFilter()).OfClass(typeof(THost)).WherePasses(new ElementLevelFilter(levelId)).WherePasses(CreateBoundingBoxFilter(point, radius)))
                                   select e;

        public IEnumerable<HostProjection<THost>> FindHostProjections(XYZ point)
        {
            IEnumerable<THost> hosts = GetCandidateHosts(point);
            return FindHostProjections(point, hosts);
        }

        private IEnumerable<HostProjection<THost>> FindHostProjections(XYZ point, IEnumerable<THost> hosts)
        {
            List<HostProjection<THost>> list = new List<HostProjection<THost>>();
            foreach (THost item in hosts)
            {
                HostProjection<THost> projection = ProjectOntoHost(point, item);
                list.Add(projection);
            }

            // Hosts whose faces the point does not project onto are dropped. The result is lazy,
            // so it is sorted each time it is enumerated.
            return from n in list
                   where n.GetFaceProjections().Any()
                   orderby n.GetFaceProjections().First().GetProjection().Distance
                   select n;
        }

        public HostProjection<THost> ProjectOntoHost(XYZ point, THost host)
        {
            HostProjection<THost> result = new HostProjection<THost>();
            result.SetHost(host);
            IEnumerable<Face> enumerable = GetFaces(host) ?? Enumerable.Empty<Face>();
            // Face.Project returns null when the point does not project onto the face, so those
            // faces are dropped. Sorting leaves the nearest face first, which callers read with
            // First.
            result.SetFaceProjections((from face in enumerable
                                       select CreateFaceProjection(face, point) into n
                                       where n.GetProjection() != null
                                       orderby n.GetProjection().Distance
                                       select n).ToList());
            return result;
        }

        private static FaceProjection CreateFaceProjection(Face face, XYZ point)
        {
            FaceProjection projection = new FaceProjection();
            projection.SetFace(face);
            projection.SetProjection(face.Project(point));
            return projection;
        }

        protected IEnumerable<Face> GetFaces(THost host)
        {
            Options options = new Options
            {
                ComputeReferences = true
            };
            // Only the first solid in the geometry is used; a host with no solid gives null, which
            // ProjectOntoHost treats as no faces.
            Solid solid = (from s in ((Element)host).get_Geometry(options).OfType<Solid>()
                           select s).FirstOrDefault();
            if (!(solid != null))
            {
                return null;
            }

            return from Face n in solid.Faces
                   select n;
        }

        protected BoundingBoxIntersectsFilter CreateBoundingBoxFilter(XYZ point, double radius)
        {
            // The radius is converted before use, and the box is a cube reaching d along each
            // axis; for example, d = 2 around (10,0,0) spans (8,-2,-2) to (12,2,2).
            double d = LengthConversion.MillimetresToFeet(radius);
            XYZ pt = new XYZ(d, d, d);
            return new BoundingBoxIntersectsFilter(new Outline(point - pt, point + pt));
        }
    }
}
