// system
using System.Runtime.CompilerServices;

// additional
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public static class CurveArrArrayExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CurveArrArray CreateTransformed(this CurveArrArray curveArrArray, Document document, Transform transform)
        {
            // A new array is built; the source curves are left unchanged.
            var transformed = new CurveArrArray();
            // Loop order and nesting are kept, so loop i of the result is loop i of the input
            // transformed.
            foreach (CurveArray curveArr in curveArrArray)
                transformed.Append(curveArr.CreateTransformed(document, transform));
            return transformed;
        }
    }
}
