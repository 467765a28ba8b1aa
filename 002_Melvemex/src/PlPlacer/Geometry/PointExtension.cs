/*
 * Provides Euclidean distance between points and tolerance-based equality for points and vectors;
 * both equality checks share one per-component comparison.
 */
using System;
using System.Windows.Media.Media3D;
using System.Runtime.CompilerServices;

namespace PlPlacer.Geometry
{
    public static class PointExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DistanceTo(
          this Point3D a,
          Point3D b)
        {
            return Math.Sqrt(Math.Pow(a.X - b.X, 2.0) + Math.Pow(a.Y - b.Y, 2.0) + Math.Pow(a.Z - b.Z, 2.0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAlmostEqualTo(this Point3D a, Point3D b)
        {
            return IsEqual(a.X, b.X) && IsEqual(a.Y, b.Y) && IsEqual(a.Z, b.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAlmostEqualTo(
          this Vector3D a,
          Vector3D b)
        {
            return IsEqual(a.X, b.X) && IsEqual(a.Y, b.Y) && IsEqual(a.Z, b.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsEqual(double a, double b)
        {
            // Each coordinate pair must differ by strictly less than 1E-09, so 1.0 and
            // 1.0000000005 match; the test is per axis, not on the overall distance.
            return Math.Abs(a - b) < 1E-09;
        }
    }
}
