using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>
    /// Curve loop helpers of the form copiers.
    /// </summary>
    public static class CurveLoopHelpers
    {
        /// <summary>
        /// The loops with every curve moved by <paramref name="transform"/>, for use in
        /// <paramref name="document"/>; loop order and curve order are kept.
        /// </summary>
        public static CurveArrArray TransformLoops(CurveArrArray loops, Document document, Transform transform)
        {
            CurveArrArray result = new CurveArrArray();
            foreach (CurveArray loop in loops)
            {
                CurveArray moved = new CurveArray();
                foreach (Curve curve in loop)
                {
                    moved.Append(curve.CreateTransformed(transform));
                }
                result.Append(moved);
            }
            return result;
        }
    }
}
