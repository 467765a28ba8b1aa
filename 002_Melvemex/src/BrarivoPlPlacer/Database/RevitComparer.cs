using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using RevitModelTools;
using Melvemex.Shared.General.BL.ComparerSystem;

namespace BrarivoPlPlacer.Database
{
    /// <summary>
    /// The element comparer under the names LinqEqual calls; an optional point is the offset the
    /// first item is moved by before it is compared.
    /// </summary>
    public class RevitComparer : RevitElementComparer
    {
        public RevitComparer() : this(null) { }

        public RevitComparer(Application application) : base(application) { }

        /// <summary>Pairs the items up and compares each pair, leaving out those the filter picks; every pair is compared.</summary>
        public ResultLink EnumerablesEqual<TValue>(IEnumerable<TValue> a, IEnumerable<TValue> b, Func<TValue, TValue, ResultLink> comparer, ResultLink group, Func<TValue, bool> filter) =>
            EnumerablesEqual(a, b, comparer, group, filter, false);

        public ResultLink LocationsEqual(Location a, Location b, XYZ offset, bool isFlexPipeOrFlexDuct) => CompareLocations(a, b, offset, isFlexPipeOrFlexDuct);

        public ResultLink GeometryObjectsEqual(GeometryObject a, GeometryObject b, XYZ offset) => CompareGeometry(a, b, offset);

        public ResultLink FacesEqual(Face a, Face b) => CompareFaces(a, b);

        public ResultLink EdgesEqual(Edge a, Edge b, XYZ offset) => CompareEdges(a, b, offset);

        public new ResultLink ReferencesEqual(Reference a, Reference b, XYZ offset) =>
            base.ReferencesEqual(a, b, offset)
                ? new ResultLink(string.Empty, null, EVisibility.NotVisible, 0)
                : new ResultLink(a?.ElementId + " / " + b?.ElementId, null, EVisibility.Visible, 0);

        public ResultLink CurvesEqual(Curve a, Curve b, XYZ offset, bool isFlexPipeOrFlexDuct) => CompareCurves(a, b, offset, isFlexPipeOrFlexDuct);

        public ResultLink ParametersEqual(Parameter a, Parameter b, Func<Parameter, bool> ignoreParameter) => CompareParameters(a, b, ignoreParameter);

        public ResultLink ElementsEqual(Element a, Element b, XYZ offset, Func<Parameter, bool> ignoreParameter) => CompareElement(a, b, offset, ignoreParameter);
    }
}
