/*
 * Classifies Revit references to floor or ceiling faces. The reference's stable representation is
 * parsed into a ReferenceInfo. The element id and unique-id text it carries must match the
 * element. Its layer index must match the layer found for a given material function, and its type
 * must equal a resource string. A finish reference must carry a surface index. An upward structure
 * reference must carry none, and it must resolve to a planar face whose normal points above the
 * horizontal.
 */
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;

namespace BrarivoPlPlacer
{
    public static class ReferenceExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Element GetElement(this Reference reference, Document document)
        {
            // A thin wrapper, so the checks below can start from the reference itself.
            return document.GetElement(reference);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReferenceInfo GetReferenceInfo(this Reference reference, Document document)
        {
            ReferenceInfo prohlat = null;

            // An empty or null representation gives null, and Parse also gives null when the text
            // lacks exactly three colon-separated parts.
            string ref2Stable = reference.ConvertToStableRepresentation(document);
            if (!string.IsNullOrEmpty(ref2Stable))
            {
                prohlat = ReferenceInfo.Parse(ref2Stable);
            }
            return prohlat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFinishFaceReference(this Reference reference, Document document)
        {
            bool prohlat = false;
            Element element = reference.GetElement(document);
            if (element is CeilingAndFloor)
            {
                CeilingAndFloor detailCover = element as CeilingAndFloor;
                // Elements with no compound structure are rejected before any layer lookup.
                if (global::PlPlacer.Revit.CeilingAndFloorExtensions.GetStructure(detailCover) != null)
                {
                    // Index of the Finish2 layer, to be compared with the layer index stored in
                    // the reference.
                    int detailCoverLayerIndex = global::PlPlacer.Revit.CeilingAndFloorExtensions.FindLayerIndex(detailCover, MaterialFunctionAssignment.Finish2);
                    ReferenceInfo refRohLatInfo = GetReferenceInfo(reference, document);
                    // Both the element id and the full unique-id text parsed from the reference
                    // must match this element, so a reference whose leading part names another
                    // element is rejected.
                    if (refRohLatInfo != null && refRohLatInfo.GetElementInfo().ElementId.Equals(detailCover.Id) && refRohLatInfo.GetElementInfo().String.Equals(detailCover.UniqueId))
                    {
                        // The type is compared ordinally with the resource string. A surface index
                        // of -1 means the last field had no slash part, so a finish face needs an
                        // explicit index.
                        if ( refRohLatInfo.GetLayerIndex().Equals(detailCoverLayerIndex) && refRohLatInfo.GetReferenceType().Equals(StringResources.Instance.Get(251262), StringComparison.Ordinal) && !refRohLatInfo.GetSurfaceIndex().Equals(-1))
                        {
                            prohlat = true;
                        }
                    }
                }
            }
            return prohlat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUpwardStructureFaceReference(this Reference reference, Document document)
        {
            bool result = false;
            Element element = reference.GetElement(document);
            if (element is CeilingAndFloor)
            {
                CeilingAndFloor detailCover = (element as CeilingAndFloor);
                if (global::PlPlacer.Revit.CeilingAndFloorExtensions.GetStructure(detailCover) != null)
                {
                    // Same lookup as for the finish face, but for the Structure layer.
                    int detailCoverLayerIndex = global::PlPlacer.Revit.CeilingAndFloorExtensions.FindLayerIndex(detailCover, MaterialFunctionAssignment.Structure);
                    ReferenceInfo refRohLatInfo = GetReferenceInfo(reference, document);
                    if (refRohLatInfo != null && refRohLatInfo.GetElementInfo().ElementId.Equals(detailCover.Id) && refRohLatInfo.GetElementInfo().String.Equals(detailCover.UniqueId))
                    {
                        // The reverse of the finish test: here the reference must have no surface
                        // index.
                        if (refRohLatInfo.GetLayerIndex().Equals(detailCoverLayerIndex) && refRohLatInfo.GetReferenceType().Equals(StringResources.Instance.Get(251262), StringComparison.Ordinal) && refRohLatInfo.GetSurfaceIndex().Equals(-1))
                        {
                            // Only a planar face has a single normal that can be tested.
                            GeometryObject go = detailCover.GetGeometryObjectFromReference(reference);
                            if (go is PlanarFace)
                            {
                                PlanarFace pf = (go as PlanarFace);
                                // An angle below pi/2 means the normal has a positive Z component:
                                // a top face (0,0,1) gives 0 and passes, a vertical side gives
                                // pi/2 and fails, and a bottom face gives pi and fails.
                                if (pf.FaceNormal.AngleTo(XYZ.BasisZ) < ((0.5 * Math.PI)))
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
