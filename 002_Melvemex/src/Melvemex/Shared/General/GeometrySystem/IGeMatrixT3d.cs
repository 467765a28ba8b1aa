namespace Melvemex.Shared.General.GeometrySystem
{
    /// <summary>A 3D placement matrix of the platform-neutral geometry; its origin is the translation part.</summary>
    public interface IGeMatrixT3d
    {
        IGePoint3d Origin { get; }
    }
}
