namespace Melvemex.MiriNor.Shared.Base.BL
{
    /// <summary>A platform object id compared by its integer value (RevitObjectId for Revit element ids).</summary>
    public interface SdObjectId
    {
        int InternalId { get; }
    }
}
