/*
 * Holds rigidity, wall and product attributes of a flow path as settable properties.
 * DTOCircularFlowpath inherits these, and this class does not derive from DTO.
 */
namespace Melvemex.PlPlacer.TransferLayer {
    public class DTOFlowpath {
        public int Rigidity { get; set; }
        public double WallRoughness { get; set; }
        public double WallThickness { get; set; }
        public string ProductlineName { get; set; }
        public string ArticleProviderName { get; set; }
        public string Type { get; set; }
        public string Material { get; set; }
        public string Color { get; set; }
        public string Module { get; set; }
    }
}
