/*
 * Extension methods that compare pairs of Revit objects (enumerables, locations, geometry, faces,
 * edges, references, curves, parameters and elements) and return a ResultLink. Each overload only
 * forwards its arguments to the matching method of a RevitComparer. Overloads that take a
 * RevitComparer let callers reuse one comparer across many calls. Overloads that take an
 * Application build a new comparer from it on every call. The remaining overloads use the
 * parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;
using Melvemex.Shared.General.BL.ComparerSystem;
using Group = Autodesk.Revit.DB.Group;
using Sys = System;

// ReSharper disable once CheckNamespace
namespace BrarivoPlPlacer.Database
{
    // This object defines extension methods that compare Revit objects. Have a look at the method .ElementsEqual() 
    // for more details.
    public static class LinqEqual
    {
        /// <summary>
        /// Builds the root ResultLink for the comparison: it is labelled with TValue's full type
        /// name, marked Visible, and given a text from the string table. The filter defaults to
        /// null and is passed through unchanged, so any handling of null is left to
        /// EnumerablesEqual.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual<TValue>(this IEnumerable<TValue> a,IEnumerable<TValue> b,Func<TValue, TValue, ResultLink> comparerFunc,RevitComparer myComparer,Func<TValue, bool> filterFuncIfUse = null) where TValue : class { return myComparer.EnumerablesEqual<TValue>(a, b, comparerFunc, new ResultLink(typeof(TValue).ToString(), null, EVisibility.Visible, EncodedStrings.StringTable.Get(240356)), filterFuncIfUse); }
        /// <summary>
        /// Same as the overload above, but builds a fresh RevitComparer from the application
        /// instead of taking one from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual<TValue>(this IEnumerable<TValue> a,IEnumerable<TValue> b,Func<TValue, TValue, ResultLink> comparerFunc,Application application,Func<TValue, bool> filterFuncIfUse = null) where TValue : class {  return new RevitComparer(application).EnumerablesEqual<TValue>(a, b, comparerFunc, new ResultLink(typeof(TValue).ToString(), null, EVisibility.Visible, EncodedStrings.StringTable.Get(240356)), filterFuncIfUse); }
        /// <summary>
        /// Uses a parameterless RevitComparer. The optional sort point is forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Location a,Location b,XYZ sortPt = null) { return new RevitComparer().LocationsEqual(a, b, sortPt, false); }
        /// <summary>
        /// The cast gives null the type XYZ, so overload resolution picks the GeometryObjectsEqual
        /// variant that takes a point. No sort point is supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this GeometryObject a,GeometryObject b,RevitComparer myComparer) { return myComparer.GeometryObjectsEqual(a, b, (XYZ)null); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this GeometryObject a,GeometryObject b,Application application) { RevitComparer myComparer = new RevitComparer(application); return myComparer.GeometryObjectsEqual(a, b, (XYZ)null); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Face a,Face b) { return new RevitComparer().FacesEqual(a, b); }
        /// <summary>
        /// Like the geometry overloads, this passes a null XYZ point. The cast fixes which
        /// EdgesEqual overload is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Edge a,Edge b,RevitComparer myComparer) { return myComparer.EdgesEqual(a, b, (XYZ)null); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Edge a,Edge b,Application application) { return new RevitComparer(application).EdgesEqual(a, b, (XYZ)null); }
        /// <summary>
        /// The cast converts whatever static type ReferencesEqual returns into the ResultLink this
        /// method promises.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Reference a,Reference b) { return (ResultLink)new RevitComparer().ReferencesEqual(a, b, null); }
        /// <summary>
        /// Curve overloads without a sort point pass a typed null. Every curve overload passes
        /// false as the last argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Curve a,Curve b,RevitComparer myComparer) { return myComparer.CurvesEqual(a, b, (XYZ)null, false); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Curve a,Curve b,Application application) { return new RevitComparer(application).CurvesEqual(a, b, (XYZ)null, false); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Curve a,Curve b,XYZ sortPt,RevitComparer myComparer) { return myComparer.CurvesEqual(a, b, sortPt, false); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Curve a,Curve b,XYZ sortPt,Application application) { return new RevitComparer(application).CurvesEqual(a, b, sortPt, false); }
        /// <summary>
        /// Passes null as the third argument, so the caller cannot set it through this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Parameter a,Parameter b) { return new RevitComparer().ParametersEqual(a, b, null); }
        /// <summary>
        /// Passes null for both the bounding-box point and the parameter filter. Use the overloads
        /// that take them to set either one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Element a,Element b,RevitComparer comparer) { return comparer.ElementsEqual(a, b, null, null); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Element a,Element b,Application application) { return new RevitComparer(application).ElementsEqual(a, b, null, null); }
        /// <summary>
        /// Both the bounding-box point and the filter of parameters to skip are forwarded to the
        /// comparer unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Element a,Element b,XYZ boundingBoxTransformPoint,Func<Parameter, bool> propertyTypesNotToCheck,RevitComparer myComparer) { return myComparer.ElementsEqual(a, b, boundingBoxTransformPoint, propertyTypesNotToCheck); }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ResultLink ElementsEqual(this Element a,Element b,XYZ boundingBoxTransformPoint,Func<Parameter, bool> propertyTypesNotToCheck,Application application) { return new RevitComparer(application).ElementsEqual(a, b, boundingBoxTransformPoint, propertyTypesNotToCheck); }
    }
}
