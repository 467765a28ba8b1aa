namespace Melvemex.Shared.General.GeometrySystem
{
    /// <summary>A direction in 3D space of the platform-neutral geometry.</summary>
    public interface IGeVector3d
    {
        double X { get; }

        double Y { get; }

        double Z { get; }
    }

    /// <summary>A point of the platform-neutral geometry (made from a Revit XYZ by XYZExtensions).</summary>
    public class GePoint3d : IGePoint3d
    {
        public GePoint3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    /// <summary>A vector of the platform-neutral geometry (made from a Revit XYZ by XYZExtensions).</summary>
    public class GeVector3d : IGeVector3d
    {
        public GeVector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    /// <summary>A placement matrix: three axes and the origin, as set.</summary>
    public class GeMatrixT3d : IGeMatrixT3d
    {
        public IGeVector3d Xaxis { get; set; }

        public IGeVector3d Yaxis { get; set; }

        public IGeVector3d Zaxis { get; set; }

        public IGePoint3d Origin { get; set; }
    }
}
