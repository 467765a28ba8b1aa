/*
 * Extends DTOFlowpath with a numeric diameter, its text description and a system name, adding no
 * behavior.
 */
namespace Melvemex.PlPlacer.TransferLayer {
    public class DTOCircularFlowpath : DTOFlowpath {
        public double Diameter1 { get; set; }
        public string Diameter1Description { get; set; }
        public string SystemNameFromAutorouting { get; set; }
    }
}
