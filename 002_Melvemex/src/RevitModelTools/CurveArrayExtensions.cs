// system
using System.Runtime.CompilerServices;

// additional
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public static class CurveArrayExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CurveArray CreateTransformed(this CurveArray curveArray, Document document, Transform transform)
        {
            // The document is passed in but not used; each curve is copied with the transform
            // applied.
            var transformed = new CurveArray();

            foreach (Curve curve in curveArray)
                transformed.Append(curve.CreateTransformed(transform));

            return transformed;
        }
    }
}
