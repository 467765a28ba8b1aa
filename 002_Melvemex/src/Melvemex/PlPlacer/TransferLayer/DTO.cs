/*
 * Abstract base giving transfer objects an integer Id that can be read and set.
 */
namespace Melvemex.PlPlacer.TransferLayer {
    public abstract class DTO {
        public int Id { get; set; }
    }
}
