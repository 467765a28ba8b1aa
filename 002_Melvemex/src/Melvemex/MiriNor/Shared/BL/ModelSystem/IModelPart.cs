using Melvemex.MiriNor.Shared.Base.BL;
using Melvemex.Shared.General.GeometrySystem;

namespace Melvemex.MiriNor.Shared.BL.ModelSystem
{
    /// <summary>
    /// A part of the platform-neutral model: its platform object id and its placement matrix
    /// (ElementExtension maps both onto Revit).
    /// </summary>
    public interface IModelPart
    {
        SdObjectId Id { get; }

        IGeMatrixT3d TransformMatrix { get; }
    }
}
