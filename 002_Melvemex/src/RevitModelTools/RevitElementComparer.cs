using System;
using System.Collections.Generic;
using System.Linq;
using ALMBAPI = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE;
using ApplicationServices = Autodesk.Revit.ApplicationServices;
using DB = Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>
    /// Compares model elements and their parts. Every check returns a ResultLink whose priority
    /// ranks the kind of difference. Offsets follow one rule throughout: the offset is added to the
    /// first item's point, and the result must then match the second item's point.
    /// </summary>
    public class RevitElementComparer : Melvemex.Shared.General.BL.ComparerSystem.ALDeepComparer
    {
        private ApplicationServices.Application m_application;

        private bool m_blForceCompoundComparison;

        public bool ForceCompoundComparison
        {
            get => m_blForceCompoundComparison;
            set => m_blForceCompoundComparison = value;
        }

        public RevitElementComparer(ApplicationServices.Application applicationServices,
            List<string> lstrIgnorableParameters = null, Func<object, object> extensionClosure = null) : base(lstrIgnorableParameters, extensionClosure)
        {
            m_application = applicationServices;
        }

        /// <summary>
        /// This hook returns false here, so flexible end matching stays off unless a subclass
        /// overrides it or ForceCompoundComparison is set.
        /// </summary>
        public virtual bool UseFlexibleCompoundComparison() => false;

        /// <summary>Vergleicht zwei Mengen von Elementen paarweise.</summary>
        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareElements(
            ICollection<DB.ElementId> lstId1, ICollection<DB.ElementId> lstId2, Autodesk.Revit.UI.UIDocument uiDocument, DB.XYZ xyzTranslation = null, Func<DB.Parameter, bool> IgnoreParameter = null)
        {
            // A missing offset becomes the zero vector and a missing filter ignores nothing, so
            // callers may pass null for both.
            xyzTranslation = xyzTranslation ?? new DB.XYZ();
            IgnoreParameter = IgnoreParameter ?? (t => false);
            Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240374), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            // Both id sets are resolved against the same document, so they must come from that
            // document. The base class decides how ids are paired.
            return base.EnumerablesEqual(lstId1, lstId2, (id1, id2) => {
                return CompareElement(uiDocument.Document.GetElement(id1), uiDocument.Document.GetElement(id2), xyzTranslation, IgnoreParameter);
            }, linkResultado, null, false);
        }

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareLocations(DB.Location l1, DB.Location l2, DB.XYZ xyzTranslation, bool p_blIsFlexPipeOrFlexDuct)
        {
            // A point location only matches another point location. A curve location is handed to
            // CompareCurves.
            if (l1 is DB.LocationPoint)
            {
                if (!(l2 is DB.LocationPoint))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240442), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
                if ((l1 as DB.LocationPoint).Point.Add(xyzTranslation).IsAlmostEqualTo((l2 as DB.LocationPoint).Point))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
                else
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240534), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            }
            // A curve location on the first element against a point location on the second is
            // reported as a kind mismatch. Two curve locations are cast to LocationCurve
            // below.
            if (l2 is DB.LocationPoint)
            {
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240442), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            }
            if (!(l1 is DB.LocationCurve) || !(l2 is DB.LocationCurve))
            {
                if (l1 is DB.LocationCurve || l2 is DB.LocationCurve)
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240442), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            }
            return CompareCurves((l1 as DB.LocationCurve).Curve, (l2 as DB.LocationCurve).Curve, xyzTranslation, p_blIsFlexPipeOrFlexDuct);
        }

        #region Vergleichsmethoden für Primitives

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareLocations(DB.Location l1, DB.Location l2)
        {
            return CompareLocations(l1, l2, new DB.XYZ(), false);
        }

        public Func<DB.GeometryObject, DB.GeometryObject, Melvemex.Shared.General.BL.ComparerSystem.ResultLink> CompareGeometry(DB.XYZ xyzTranslation)
        {
            return (g1, g2) => CompareGeometry(g1, g2, xyzTranslation);
        }

        /// <summary>Vergleicht speziell Geometry Objects auf Gleichheit.</summary>
        /// <param name="g1">Geometric object that the method will compare with the second object.</param>
        /// <param name="g2">Geometric object that the method will compare with the first object.</param>
        /// <param name="xyzTranslation">Optionale Translation, um die die verglichenen Geometrien
        /// gegeneinander verschoben werden sollen (Annahme welcher der beiden Aufrufer ist somit:
        /// obj1 = objTranslation + obj2)</param>
        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareGeometry(DB.GeometryObject g1, DB.GeometryObject g2, DB.XYZ xyzTranslation = null)
        {
            xyzTranslation = xyzTranslation ?? new DB.XYZ();
            // Reference equality covers two nulls and the same instance. Both cases count as equal
            // even when an offset is given.
            if (g1 == g2)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, 0);
            if (null == g1)
            	return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240600), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (null == g2)
            	return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240656), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // The runtime types must match exactly, so each branch below can cast g2 to the same
            // type as g1.
            if (!g1.GetType().Equals(g2.GetType()))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240714) + g1.GetType() + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + g2.GetType(), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 2);
            if (g1 is DB.Curve)
            {
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = CompareCurves(g1 as DB.Curve, g2 as DB.Curve, xyzTranslation, false);
                // The sub-comparer's priority is overwritten so that the priority reflects the
                // kind of geometry: 3 for curves, 4 for edges, 5 for faces.
                linkResultado.Priority = 3;
                if (linkResultado.HasDifferences)
                    return linkResultado;
            }
            else if (g1 is DB.Edge)
            {
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = CompareEdges(g1 as DB.Edge, g2 as DB.Edge, xyzTranslation);
                linkResultado.Priority = 4;
                if (linkResultado.HasDifferences)
                    return linkResultado;
            }
            else if (g1 is DB.Face)
            {
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = CompareFaces(g1 as DB.Face, g2 as DB.Face, xyzTranslation);
                linkResultado.Priority = 5;
                if (linkResultado.HasDifferences)
                    return linkResultado;
            }
            else if (g1 is DB.Mesh)
            {
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                    ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240800), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 6);
                // Vertices are paired by the base comparer in their enumeration order, so the same
                // mesh with its vertices listed in another order is reported as different.
                linkResultado = base.EnumerablesEqual((g1 as DB.Mesh).Vertices.OfType<DB.XYZ>(),
                        (g2 as DB.Mesh).Vertices.OfType<DB.XYZ>(),
                        (vertex1, vertex2) => vertex1.Add(xyzTranslation).IsAlmostEqualTo(vertex2)
                            ? new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0)
                            : new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240800),
                                null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0),
                        linkResultado, null, false);
                if (linkResultado.HasDifferences)
                    return linkResultado;
            }
            else if (g1 is DB.Point)
            {
                // A point is compared without the offset.
                if (!(g1 as DB.Point).Coord.IsAlmostEqualTo((g2 as DB.Point).Coord))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240846), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 7);
            }
            else if (g1 is DB.PolyLine)
            {
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                    ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240888), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 8);
                linkResultado = base.EnumerablesEqual((g1 as DB.PolyLine).GetCoordinates(),
                        (g2 as DB.PolyLine).GetCoordinates(),
                        (firstCoordinate, secondCoordinate) => firstCoordinate.Add(xyzTranslation).IsAlmostEqualTo(secondCoordinate)
                            ? new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0)
                            : new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240888),
                                null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0),
                        linkResultado, null, false);
                if (linkResultado.HasDifferences)
                    return linkResultado;
            }
            else if (g1 is DB.Profile)
            {
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                    ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240940), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 9);
                linkResultado = base.EnumerablesEqual((g1 as DB.Profile).Curves.OfType<DB.Curve>(),
                        (g2 as DB.Profile).Curves.OfType<DB.Curve>(),
                        CompareCurves(xyzTranslation),
                        linkResultado, null, false);
                if (linkResultado.HasDifferences)
                    return linkResultado;
            }
            else if (g1 is DB.Solid)
            {
                DB.Solid solid1 = g1 as DB.Solid;
                DB.Solid solid2 = g2 as DB.Solid;
                // Volume and surface area are checked first. Edges and faces are only walked when
                // both totals agree.
                if (!LengthConversion.IsAlmostEqual(solid1.Volume, solid2.Volume))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                        ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240986) + solid1.Volume +
                            ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + solid2.Volume, null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 10);
                if (!LengthConversion.IsAlmostEqual(solid1.SurfaceArea, solid2.SurfaceArea))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                        ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241044) + solid1.SurfaceArea +
                            ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + solid2.SurfaceArea, null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 11);
                {
                    Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                        ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241114), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 12);
                    linkResultado = base.EnumerablesEqual(solid1.Edges.OfType<DB.Edge>(),
                            solid2.Edges.OfType<DB.Edge>(),
                            CompareEdges(xyzTranslation),
                            linkResultado, null, false);
                    if (linkResultado.HasDifferences)
                        return linkResultado;
                }
                {
                    Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                        ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241154), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 13);
                    linkResultado = base.EnumerablesEqual(solid1.Faces.OfType<DB.Face>(),
                            solid2.Faces.OfType<DB.Face>(),
                            CompareFaces(xyzTranslation),
                            linkResultado, null, false);
                    if (linkResultado.HasDifferences)
                        return linkResultado;
                }
            }
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, 0);
        }

    	public Func<DB.Face, DB.Face, Melvemex.Shared.General.BL.ComparerSystem.ResultLink> CompareFaces(
            DB.XYZ xyzTranslation)
        {
            return (f1, f2) => CompareFaces(f1, f2, xyzTranslation);
        }

        /// <summary>Vergleicht spezifisch Faces auf Geometriegleichheit.</summary>
        /// <param name="f1">eine Fläche (-eigenschaft) der (den) zu vergleichenden Geometrie(n).</param>
        /// <param name="f2">eine andere Fläche (-eigenschaft) der (den) zu vergleichenden Geometrie(n).</param>
        /// <param name="xyzTranslation">Optionale Translation, um die die verglichenen Geometrien
        /// gegeneinander verschoben werden sollen (Annahme welcher der beiden Aufrufer ist somit:
        /// obj1 = objTranslation + obj2)</param>
        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareFaces(
            DB.Face f1, DB.Face f2, DB.XYZ xyzTranslation = null)
        {
            xyzTranslation = xyzTranslation ?? new DB.XYZ();
            // The face areas must agree within an absolute 0.00001 in model units. Beyond that,
            // each face is matched through its reference and the offset.
            if (Math.Abs(f1.Area - f2.Area) > 0.00001)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241194) + f1.Area + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + f2.Area, null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            if (!ReferencesEqual(f1.Reference, f2.Reference, xyzTranslation))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241250) + ReferenceToString(f1.Reference) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + ReferenceToString(f2.Reference), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }

        public Func<DB.Edge, DB.Edge, Melvemex.Shared.General.BL.ComparerSystem.ResultLink> CompareEdges(DB.XYZ xyzTranslation)
        {
            return (e1, e2) => CompareEdges(e1, e2, xyzTranslation);
        }

        /// <summary>Vergleicht spezifisch Edges auf Geometriegleichheit.</summary>
        /// <param name="e1">eine Kante (-eigenschaft) der (den) zu vergleichenden Geometrie(n).</param>
        /// <param name="e2">eine andere Kante (-eigenschaft) der (den) zu vergleichenden Geometrie(n).</param>
        /// <param name="xyzTranslation">Optionale Translation, um die die verglichenen Geometrien
        /// gegeneinander verschoben werden sollen (Annahme welcher der beiden Aufrufer ist somit:
        /// obj1 = objTranslation + obj2)</param>
        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareEdges(
            DB.Edge e1, DB.Edge e2, DB.XYZ xyzTranslation = null)
        {
            xyzTranslation = xyzTranslation ?? new DB.XYZ();
            if (!ReferencesEqual(e1.Reference, e2.Reference, xyzTranslation))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241314) + ReferenceToString(e1.Reference) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + ReferenceToString(e2.Reference), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            // Both endpoint references are checked in fixed order 0 then 1, so an edge with
            // reversed direction is reported as different.
            if (!ReferencesEqual(e1.GetEndPointReference(0), e2.GetEndPointReference(0), xyzTranslation))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241388) + ReferenceToString(e1.GetEndPointReference(0)) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + ReferenceToString(e2.GetEndPointReference(0)), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            if (!ReferencesEqual(e1.GetEndPointReference(1), e2.GetEndPointReference(1), xyzTranslation))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241456) + ReferenceToString(e1.GetEndPointReference(1)) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + ReferenceToString(e2.GetEndPointReference(1)), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }

        private string ReferenceToString(
            DB.Reference reference)
        {
            // A null reference is printed as a fixed text, so messages never fail on a missing
            // reference.
            if (null == reference)
                return ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16498);
            return reference.ElementId + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(29810) +
                reference.GlobalPoint;
        }

        public bool ReferencesEqual(
            DB.Reference reference1, DB.Reference reference2, DB.XYZ xyzTranslation = null)
        {
            xyzTranslation = xyzTranslation ?? new DB.XYZ();
            // This branch covers identical objects and two nulls. Two nulls are always equal. One
            // shared instance is only equal to itself when no offset is asked for.
            if (reference1 == reference2)
                return null == reference1 || xyzTranslation.IsAlmostEqualTo(new DB.XYZ());
            // If exactly one reference is null, they differ.
            if (null == reference1 || null == reference2)
            	return false;
            // Equality requires the same element id and a global point that matches after the
            // offset is added to the first point.
            return reference1.ElementId.Equals(reference2.ElementId)
                && reference1.GlobalPoint.Add(xyzTranslation).IsAlmostEqualTo(reference2.GlobalPoint);
        }

        public Func<DB.Curve, DB.Curve, Melvemex.Shared.General.BL.ComparerSystem.ResultLink> CompareCurves(DB.XYZ xyzTranslation)
        {
            return (c1, c2) => CompareCurves(c1, c2, xyzTranslation, false);
        }

        /// <summary>Vergleicht spezifisch Curves auf Geometriegleichheit.</summary>
        /// <param name="c1">eine Linie (-eigenschaft) der (den) zu vergleichenden Geometrie(n).</param>
        /// <param name="c2">eine andere Linie (-eigenschaft) der (den) zu vergleichenden Geometrie(n).</param>
        /// <param name="xyzTranslation">Optionale Translation, um die die verglichenen Geometrien
        /// gegeneinander verschoben werden sollen (Annahme welcher der beiden Aufrufer ist somit:
        /// obj1 = objTranslation + obj2)</param>
        /// <param name="p_blIsFlexPipeOrFlexDuct">Erlaubt bei flexiblen Rohren/Kanälen, dass die
        /// Endpunkte der zweiten Linie vertauscht sind</param>
        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareCurves(
            DB.Curve c1, DB.Curve c2, DB.XYZ xyzTranslation = null, bool p_blIsFlexPipeOrFlexDuct = false)
        {
            xyzTranslation = xyzTranslation ?? new DB.XYZ();
            // MatchEndPoint returns 0 when the first curve's start meets the second curve's start.
            // It returns 1 when it meets the second curve's end, which is only tried for flexible
            // pipes and ducts. Otherwise it returns -1.
            int intBeginEndOrEndInOneCatch = MatchEndPoint(c1.GetEndPoint(0), c2.GetEndPoint(0),
                p_blIsFlexPipeOrFlexDuct ? c2.GetEndPoint(1) : null, xyzTranslation);
            if (intBeginEndOrEndInOneCatch < 0)
            {
                if (p_blIsFlexPipeOrFlexDuct)
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241524) + c1.GetEndPoint(0) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) +
                        c2.GetEndPoint(0) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + c2.GetEndPoint(1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241524) + c1.GetEndPoint(0) +
                    ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + c2.GetEndPoint(0), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            }
            // The first curve's end is matched against the other end of the second curve, at index
            // 1 - match. For example, a start matched at index 1 means the end is checked against
            // index 0, which accepts a reversed flexible curve.
            if (MatchEndPoint(c1.GetEndPoint(1), c2.GetEndPoint(1 - intBeginEndOrEndInOneCatch), null, xyzTranslation) < 0)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241592) + c1.GetEndPoint(1) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + c2.GetEndPoint(1 - intBeginEndOrEndInOneCatch), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }

        private int MatchEndPoint(DB.XYZ p1, DB.XYZ p2, DB.XYZ p3, DB.XYZ xyzTranslation)
        {
            // The offset is applied to p1 only. p3 is null unless reversed matching is allowed.
            if (p1.Add(xyzTranslation).IsAlmostEqualTo(p2))
                return 0;
            if (null != p3 && p1.Add(xyzTranslation).IsAlmostEqualTo(p3))
                return 1;
            return -1;
        }

        /// <summary>
        /// The result is the message start, a separator, the parameter name and a closing text.
        /// </summary>
        private string BuildParameterMessage(string strMeldungAnfang, string d)
        {
            return strMeldungAnfang + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241660) + d + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22210);
        }

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareParameters(DB.Parameter para1, DB.Parameter para2, Func<DB.Parameter, bool> IgnoreParameter = null)
        {
            IgnoreParameter = IgnoreParameter ?? (p => false);
            // Values are read before the names are compared. The values are boxed objects, so the
            // == comparison below is a reference comparison.
            object paraValue1 = ParameterValueHelpers.GetValue(para1);
            object paraValue2 = ParameterValueHelpers.GetValue(para2);
            string paraName1 = para1.Definition.Name;
            string paraName2 = para2.Definition.Name;
            // Values are only compared between parameters with the same name. A name mismatch
            // means the base comparer paired different parameters.
            if (!String.Equals(paraName1, paraName2))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241690) + paraName1 + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + paraName2, null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 0);
            // This catches two null values or the same boxed instance. Value equality is tested
            // further down.
            if (paraValue1 == paraValue2)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241764), paraName1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, 1);
            if (null == paraValue1)
            	return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241804), paraName1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 2);
            if (null == paraValue2)
            	return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241866), paraName2), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 2);
            // Values of different runtime types are reported before Equals is called. This also
            // makes the double cast below valid for both values.
            if (!paraValue1.GetType().Equals(paraValue2.GetType()))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(
                    BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(241930) + paraValue1.GetType() + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + paraValue2.GetType(), paraName1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 3);
            if (paraValue1.Equals(paraValue2))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242012), paraName1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, 0);
            // Doubles that are not exactly equal still count as equal when the helper accepts
            // them, so small numeric noise is not reported.
            if (paraValue1 is double && LengthConversion.IsAlmostEqual((double)paraValue1, (double)paraValue2))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242012), paraName1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, 0);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(BuildParameterMessage(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242044) + paraValue1 + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240786) + paraValue2, paraName1), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 6);
        }
        #endregion

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareElement(DB.Element elem1, DB.Element elem2, DB.XYZ xyzTranslation = null, Func<DB.Parameter, bool> IgnoreParameter = null)
        {
            bool blCompVerbund;
            string strPrefix;

            IgnoreParameter = IgnoreParameter ?? (p => false);

            xyzTranslation = xyzTranslation ?? new DB.XYZ();

            // The prefix names both element ids. It is put in front of every difference message
            // from this method.
            strPrefix = ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242088) + elem1.Id + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242142) + elem2.Id;

            // Flexible Verbundvergleiche gelten nur für flexible Rohre und Kanäle
            blCompVerbund = UseFlexibleCompoundComparison();
            // The order matters: flexible matching is limited to flex ducts and pipes first, and
            // then the force flag overrides that limit for every element.
            if (blCompVerbund)
                blCompVerbund = elem1 is DB.Mechanical.FlexDuct || elem1 is DB.Plumbing.FlexPipe;
            if (m_blForceCompoundComparison)
                blCompVerbund = true;
            // Viewports are compared by their box outline, with a tolerance derived from 10 by a
            // helper. All other elements are compared by their location.
            if (elem1 is DB.Viewport && elem2 is DB.Viewport)
            {
                DB.Viewport vp1 = elem1 as DB.Viewport;
                DB.Viewport vp2 = elem2 as DB.Viewport;
                DB.Outline bb1 = vp1.GetBoxOutline();
                DB.Outline bb2 = vp2.GetBoxOutline();
                double dblEpsilon = 10d;
                // Absolutlageprüfung
                if (!bb1.MaximumPoint.IsAlmostEqualTo(bb2.MaximumPoint, LengthConversion.MillimetresToFeet(dblEpsilon)) ||
                    !bb1.MinimumPoint.IsAlmostEqualTo(bb2.MinimumPoint, LengthConversion.MillimetresToFeet(dblEpsilon)))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242162), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            }
            else
            {
                // A location difference always gets priority 0 and carries the id prefix.
                Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado = CompareLocations((elem1 as DB.Element).Location, (elem2 as DB.Element).Location, xyzTranslation, blCompVerbund);
                if (linkResultado.HasDifferences)
                {
                    linkResultado.Message = strPrefix + linkResultado.Message;
                    linkResultado.Priority = 0;
                    return linkResultado;
                }
            }
            // Familien der FamilyInstances
            DB.FamilyInstance fami1 = elem1 as DB.FamilyInstance;
            DB.FamilyInstance fami2 = elem2 as DB.FamilyInstance;
            bool blCompFolder = false;
            // Two non-family elements both give null and skip this block. If only one side is a
            // family instance, that is reported as a difference.
            if (fami1 != fami2)
            {
                if (null == fami1 || null == fami2)
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242326), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);

                // Different family ids can still pass if the names match after the trailing GUID
                // is removed. In that case the family name parameters are dropped before the
                // parameter check, so the naming difference is not reported a second time.
                if (!fami1.Symbol.Family.Id.Equals(fami2.Symbol.Family.Id))
                {
                    // Wenn sie nunmehr doch nicht gleich sind: Es könnte ein Element mit GUID hinzugekommen sein, dann diese abschneiden und prüfen
                    string strFamName1 = StripGuidSuffix(fami1.Symbol.Family.Name);
                    string strFamName2 = StripGuidSuffix(fami2.Symbol.Family.Name);
                    if (!strFamName1.Equals(strFamName2))
                        return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + BuildFamilyMismatchMessage(fami1, fami2), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
                    strPrefix += ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242416);
                    blCompFolder = true;
                }
            }

            // Category and level are checked before geometry, so a cheap mismatch stops the
            // comparison before the geometry is walked.
            if (!elem1.Category.Id.Equals(elem2.Category.Id))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + BuildCategoryMismatchMessage(elem1, elem2), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 2);

            if (!elem1.LevelId.Equals(elem2.LevelId))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + BuildLevelMismatchMessage(elem1, elem2), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 3);

            Melvemex.Shared.General.BL.ComparerSystem.ResultLink link1Resultado = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242566), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 4);
            // Geometry is read with default Options on both sides, so both elements are compared
            // at the same detail level.
            link1Resultado = base.EnumerablesEqual(elem1.get_Geometry(new DB.Options()),
                    elem2.get_Geometry(new DB.Options()),
                    CompareGeometry(xyzTranslation),
                    link1Resultado, null, false);
            if (link1Resultado.HasDifferences)
                return link1Resultado;

            // Parameter
            Melvemex.Shared.General.BL.ComparerSystem.ResultLink linkResultado1 = new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(strPrefix + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242638), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Collapsed, 5);
            // The parameter lists are copied into Lists so that entries can be removed without
            // touching the element's own parameter set.
            List<DB.Parameter> listPara1 = elem1.Parameters.OfType<DB.Parameter>().ToList();
            List<DB.Parameter> listPara2 = elem2.Parameters.OfType<DB.Parameter>().ToList();
            if (blCompFolder)
            {
                RemoveFamilyNameParameters(listPara1);
                RemoveFamilyNameParameters(listPara2);
            }
            // The filter goes both to the base comparer and into each pair comparison.
            linkResultado1 = base.EnumerablesEqual(listPara1, listPara2, (parameter1, parameter2) => CompareParameters(parameter1, parameter2, IgnoreParameter), linkResultado1, IgnoreParameter, false);
            if (linkResultado1.HasDifferences)
                return linkResultado1;
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }

        public void RemoveFamilyNameParameters(List<DB.Parameter> a)
        {
            // The loop iterates over an array copy because removing from the list while iterating
            // over it directly would throw.
            foreach (DB.Parameter para in a.ToArray())
                if (para.Definition.Name.Equals(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(106946))
                    || para.Definition.Name.Equals(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242698))
                    || para.Definition.Name.Equals(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242716))
                    || para.Definition.Name.Equals(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242732)))
                    a.Remove(para);
        }

        public bool IsAlphanumeric(string str)
        {
            // An empty string counts as alphanumeric. Letters and digits from any script are
            // accepted.
            foreach (char c in str.ToCharArray())
                if (!char.IsDigit(c) && !char.IsLetter(c))
                    return false;
            return true;
        }

        private string StripGuidSuffix(string str)
        {
            // The name is split on '_'. The first segment that is either 32 letters or digits, or
            // 36 characters long when the whole name ends in a parseable GUID, is removed together
            // with the fixed separator in front of it. Replace removes every occurrence of that
            // pair. A name with no such segment is returned unchanged.
            foreach (string strVar in new List<string>(str.Split(new[] { '_' })))
                if ((strVar.Length == 32 && IsAlphanumeric(strVar))
                    || (EndsWithGuid(str) && strVar.Length == 36))
                    return str.Replace(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(11712) + strVar, "");
            return str;
        }

        private bool EndsWithGuid(string str)
        {
            int intLengthName = str.Length;
            Guid guidResult;
            // The name must be longer than 36 characters, so a name that is nothing but a GUID
            // never counts as ending in one.
            if (intLengthName > 36 && Guid.TryParse(str.Substring(intLengthName - 36), out guidResult))
                return true;
            return false;
        }

        private string BuildFamilyMismatchMessage(DB.FamilyInstance fami1, DB.FamilyInstance fami2)
        {
            string strPrefix = ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242766);
            strPrefix += ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242900) + (fami1 as DB.Element).Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) +
                (fami2 as DB.Element).Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242950) + fami1.Symbol.Family.Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) +
                fami2.Symbol.Family.Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242988) + StripGuidSuffix(fami1.Symbol.Family.Name) +
                ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) + StripGuidSuffix(fami2.Symbol.Family.Name) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(44466);

            return strPrefix;
        }

        private string BuildCategoryMismatchMessage(DB.Element elem1, DB.Element elem2)
        {
            string strNameFolderL1 = ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243064);

            strNameFolderL1 += ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243120) + elem1.Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) + elem2.Name +
                ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243156) + elem1.Category.Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) + elem2.Category.Name;
            return strNameFolderL1;
        }
        private string BuildLevelMismatchMessage(DB.Element elem1, DB.Element elem2)
        {
            string strNameFolderL1 = ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243206);
            strNameFolderL1 += ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243120) + elem1.Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) + elem2.Name + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243254) + GetLevelName(elem1) +
                ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) + GetLevelName(elem2) + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243308) + elem1.LevelId + ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(242938) + elem2.LevelId;
            return strNameFolderL1;
        }

        private string GetLevelName(DB.Element elem)
        {
            string strNameFolderL2 = "";
            // Only MEP curves with a reference level, and levels themselves, yield a name. Every
            // other element gives an empty string.
            if (elem is DB.MEPCurve && (elem as DB.MEPCurve).ReferenceLevel != null)
                strNameFolderL2 = (elem as DB.MEPCurve).ReferenceLevel.Name;
            else if (elem is DB.Level)
                strNameFolderL2 = (elem as DB.Level).Name;
            return strNameFolderL2;
        }

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareExtendedData(DB.Element elem1, DB.Element elem2)
        {
            Melvemex.MiriNor.Shared.Revit.BL.General.ExtendedData extData1 = new ExtendedDataStorage().GetExtendedData(elem1);
            Melvemex.MiriNor.Shared.Revit.BL.General.ExtendedData extData2 = new ExtendedDataStorage().GetExtendedData(elem2);
            // Missing extended data on both sides counts as equal. Missing data on one side is a
            // difference.
            if (extData1 == null && extData2 != null)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243358), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (extData1 != null)
            {
                if (extData2 == null)
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243418), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
                Dictionary<string, string> dicDataOne = extData1.Data;
                Dictionary<string, string> dicDataTwo = extData2.Data;
                // The count check lets a size difference get its own message.
                if (dicDataOne.Count != dicDataTwo.Count)
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243480), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
                // SequenceEqual compares the key/value pairs in enumeration order. Equal contents
                // enumerated in a different order are therefore reported as a difference.
                if (!dicDataOne.SequenceEqual(dicDataTwo))
                    return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243622), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            }
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }

        #region Text Note

        /// <summary>
        /// The alignments are combined into one flag value so that a single comparison covers both.
        /// An unlisted horizontal value maps to right, and an unlisted vertical value maps to
        /// bottom.
        /// </summary>
        private DB.TextAlignFlags GetTextAlignment(DB.TextElement textElement)
        {
            DB.TextAlignFlags horAlign;
            DB.TextAlignFlags vertAlign;
            switch (textElement.HorizontalAlignment)
            {
                case DB.HorizontalTextAlignment.Center:
                    horAlign = DB.TextAlignFlags.TEF_ALIGN_CENTER;
                    break;
                case DB.HorizontalTextAlignment.Left:
                    horAlign = DB.TextAlignFlags.TEF_ALIGN_LEFT;
                    break;
                default:
                    horAlign = DB.TextAlignFlags.TEF_ALIGN_RIGHT;
                    break;
            }
            switch (textElement.VerticalAlignment)
            {
                case DB.VerticalTextAlignment.Middle:
                    vertAlign = DB.TextAlignFlags.TEF_ALIGN_MIDDLE;
                    break;
                case DB.VerticalTextAlignment.Top:
                    vertAlign = DB.TextAlignFlags.TEF_ALIGN_TOP;
                    break;
                default:
                    vertAlign = DB.TextAlignFlags.TEF_ALIGN_BOTTOM;
                    break;
            }
            return horAlign | vertAlign;
        }

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareTextNotes(DB.TextNote textNote1, DB.TextNote textNote2)
        {
            if (GetTextAlignment(textNote1) != GetTextAlignment(textNote2))
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243662), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // Sizes, coordinates and directions below are compared with exact floating-point
            // equality, without any tolerance or offset.
            if (textNote1.Width != textNote2.Width)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243756), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.Height != textNote2.Height)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243842), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.Text != textNote2.Text)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243904), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.Name != textNote2.Name)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(243962), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.Width != textNote2.Width)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244020), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // Only X and Y of the text position are compared.
            if (textNote1.Coord.X != textNote2.Coord.X)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244080), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.Coord.Y != textNote2.Coord.Y)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244154), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.BaseDirection.X != textNote2.BaseDirection.X)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244228), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.BaseDirection.Y != textNote2.BaseDirection.Y)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244302), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.BaseDirection.Z != textNote2.BaseDirection.Z)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244384), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.UpDirection.X != textNote2.UpDirection.X)
                // Richtung nach oben
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244466), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.UpDirection.Y != textNote2.UpDirection.Y)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244544), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (textNote1.UpDirection.Z != textNote2.UpDirection.Z)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244622), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }
        #endregion Text Note

        #region Detaillinie

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareDetailLines(DB.DetailLine line1, DB.DetailLine line2)
        {
            if (line1.Name != line2.Name)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244700), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.Category.Name != line2.Category.Name)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244762), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.Category.LineColor.Red != line2.Category.LineColor.Red)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244842), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.Category.LineColor.Green != line2.Category.LineColor.Green)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(244942), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.Category.LineColor.Blue != line2.Category.LineColor.Blue)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245046), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.LineStyle.Name != line2.LineStyle.Name)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245148), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // Lengths are compared exactly, like all the checks here.
            if (line1.GeometryCurve.ApproximateLength != line2.GeometryCurve.ApproximateLength)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245232), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.GeometryCurve.IsBound != line2.GeometryCurve.IsBound)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245322), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.GeometryCurve.IsCyclic != line2.GeometryCurve.IsCyclic)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245386), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // Period is only read when the curve is cyclic.
            if (line1.GeometryCurve.IsCyclic && line1.GeometryCurve.Period != line2.GeometryCurve.Period)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245452), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.GeometryCurve.Length != line2.GeometryCurve.Length)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245518), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (line1.CurveElementType.ToString() != line2.CurveElementType.ToString())
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245584), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // Any curve that is not a Line is reported as a difference here, even after all the
            // earlier checks have passed.
            DB.Line curve1 = line1.GeometryCurve as DB.Line;
            DB.Line curve2 = line2.GeometryCurve as DB.Line;
            if (curve1 == null)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245674), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (curve2 == null)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245744), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            // Direction and origin are compared per component, with exact equality and no offset.
            if (curve1.Direction.X != curve2.Direction.X)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245816), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (curve1.Direction.Y != curve2.Direction.Y)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245902), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (curve1.Direction.Z != curve2.Direction.Z)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(245988), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (curve1.Origin.X != curve2.Origin.X)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246074), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (curve1.Origin.Y != curve2.Origin.Y)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246154), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (curve1.Origin.Z != curve2.Origin.Z)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246234), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }
        #endregion Detaillinie
        #region Anmerkungssymbol

        public Melvemex.Shared.General.BL.ComparerSystem.ResultLink CompareAnnotationSymbols(DB.AnnotationSymbol symbol1, DB.AnnotationSymbol symbol2)
        {
            // Category name, line color and then symbol name are checked in that order. The first
            // difference found is the one reported.
            if (symbol1.Category.Name != symbol2.Category.Name)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246314), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (symbol1.Category.LineColor.Red != symbol2.Category.LineColor.Red)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246406), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (symbol1.Category.LineColor.Green != symbol2.Category.LineColor.Green)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246518), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (symbol1.Category.LineColor.Blue != symbol2.Category.LineColor.Blue)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246634), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            if (symbol1.Name != symbol2.Name)
                return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246748), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.Visible, 1);
            return new Melvemex.Shared.General.BL.ComparerSystem.ResultLink(ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240500), null, Melvemex.Shared.General.BL.ComparerSystem.EVisibility.NotVisible, ALMBAPI.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(240356), 0);
        }
        #endregion Anmerkungssymbol
    }
}
