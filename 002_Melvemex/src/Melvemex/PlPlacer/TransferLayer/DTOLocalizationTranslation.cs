/*
 * Sealed pair of a code and its translation text, both settable strings.
 */
namespace Melvemex.PlPlacer.TransferLayer {
    public sealed class DTOLocalizationTranslation {
        public string Code { get; set; }
        public string Translation { get; set; }
    }
}
