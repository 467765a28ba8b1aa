namespace Melvemex.Shared.General.TransferLayer
{
    /// <summary>
    /// Base of the transfer objects the data layer reads and writes.
    /// </summary>
    public abstract class DTO
    {
    }
}
