/*
 * Tests whether two connectors' lines neither meet nor run parallel, using cross products of their
 * directions and of the offset between their origins, and reports parallelism separately through
 * an out flag.
 */
using NodeSolverModel;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;

namespace PlPlacer.Geometry
{
    public static class LineExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNotAlignedWith(
          this NSConnector a,
          NSConnector b,
          out bool isParallel)
        {
            isParallel = false;
            Vector3D direction1 = a.GetDirection();
            Vector3D direction2 = b.GetDirection();
            Point3D point3D1 = new Point3D(a.GetOrigin().X, a.GetOrigin().Y, a.GetOrigin().Z);
            Point3D point3D2 = new Point3D(b.GetOrigin().X, b.GetOrigin().Y, b.GetOrigin().Z);
            Vector3D vector3D1 = new Vector3D(point3D2.X - point3D1.X, point3D2.Y - point3D1.Y, point3D2.Z - point3D1.Z);
            Vector3D vector3D2 = Vector3D.CrossProduct(direction2, vector3D1);
            Vector3D vector3D3 = Vector3D.CrossProduct(direction2, direction1);
            // Both tests compare with the zero vector exactly, with no tolerance; directions
            // (1,0,0) and (0,1,0) give (0,0,-1), so isParallel stays false.
            if (vector3D3 == new Vector3D())
                isParallel = true;
            // True only when a's origin lies off b's line and the directions are not parallel.
            return vector3D2 != new Vector3D() && vector3D3 != new Vector3D();
        }
    }
}
