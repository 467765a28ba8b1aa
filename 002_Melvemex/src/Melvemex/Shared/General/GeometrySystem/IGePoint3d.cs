namespace Melvemex.Shared.General.GeometrySystem
{
    /// <summary>A point in 3D space of the platform-neutral geometry.</summary>
    public interface IGePoint3d
    {
        double X { get; }

        double Y { get; }

        double Z { get; }
    }
}
