using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace AFDDDJCKDPKKPMGBEABJBFJHKFOAKKDIHMMF
{
    /// <summary>
    /// Places the families and pipe types of catalogue content in a document (implemented by
    /// Placer.Autorouting.AutoroutingFamilyPlacer; the placer's family type creator).
    /// </summary>
    public interface LOGEECEAJMMEOBIFHFLFBIMMFHHFBGPHONBA
    {
        /// <summary>Brings the content's fitting families and routing preferences to the pipe type.</summary>
        void CDGBMLAKALEEMBCHGKNDNPDCCHNHODBDIOFF(Document document, MEPCurveType mepCurveType, TLOAutoroutingContainer container);

        /// <summary>The type of the content's family with the name, the family loaded or updated first.</summary>
        FamilySymbol KGACJMLIJEHBIALEMEJLEANKLMANCPECEBIK(Document document, TLOFamilyContentBase familyContent, string symbolName);
    }
}
