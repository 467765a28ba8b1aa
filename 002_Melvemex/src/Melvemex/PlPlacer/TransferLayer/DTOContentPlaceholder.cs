/*
 * Wraps content of any type T together with a DTOTrackingInfo, both settable.
 */
namespace Melvemex.PlPlacer.TransferLayer {
    public class DTOContentPlaceholder<T> {
        public T Content { get; set; }
        public DTOTrackingInfo TrackingInfo { get; set; }
    }
}
