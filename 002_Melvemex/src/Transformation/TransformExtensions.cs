/*
 * Extension methods on Revit Transform. One method derives three rotation angles from the basis
 * vectors. The other two build a new transform that copies the basis unchanged and converts only
 * the origin, the one length, through XyzExtensions.
 */
using Autodesk.Revit.DB;
using Utilities;

namespace Transformation
{
    public static class TransformExtensions
    {
        public static void GetEulerAngles(this Transform transform, out double z, out double y, out double x)
        {
            // Strictly inside ±1, cos(y) is nonzero so the divisions are defined; at the limits
            // the rotation is degenerate and z is fixed at 0.
            if (transform.BasisZ.X > -1.0 && transform.BasisZ.X < 1.0)
            {
                y = -System.Math.Asin(transform.BasisZ.X);
                x = System.Math.Atan2(transform.BasisZ.Y / System.Math.Cos(y), transform.BasisZ.Z / System.Math.Cos(y));
                z = System.Math.Atan2(transform.BasisY.X / System.Math.Cos(y), transform.BasisX.X / System.Math.Cos(y));
            }
            else
            {
                z = 0.0;
                if (transform.BasisZ.X > -1.0) { y = -System.Math.PI / 2; x = System.Math.Atan2(-transform.BasisX.Y, -transform.BasisX.Z); }
                else { y = System.Math.PI / 2; x = System.Math.Atan2(transform.BasisX.Y, transform.BasisX.Z); }
            }

            // All three angles are negated at the end. For example, a 90° turn about Z (BasisX
            // (0,1,0), BasisY (-1,0,0)) gives z = atan2(-1,0) = -π/2 before negation and π/2
            // after.
            z = -z;
            y = -y;
            x = -x;
        }

        public static Transform ToModelUnits(this Transform transform)
        {
            var flag = Transform.Identity;
            flag.BasisX = transform.BasisX;
            flag.BasisY = transform.BasisY;
            flag.BasisZ = transform.BasisZ;
            flag.Origin = XyzExtensions.ToModelUnits(transform.Origin);
            return flag;
        }

        public static Transform FromModelUnits(this Transform transform)
        {
            var flag = Transform.Identity;
            flag.BasisX = transform.BasisX;
            flag.BasisY = transform.BasisY;
            flag.BasisZ = transform.BasisZ;
            flag.Origin = XyzExtensions.FromModelUnits(transform.Origin);
            return flag;
        }
    }
}
