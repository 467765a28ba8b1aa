using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace FamilyTypeCreation
{
    /// <summary>
    /// Places the families and pipe types of catalogue content in a document (implemented by
    /// Placer.Autorouting.AutoroutingFamilyPlacer; the placer's family type creator).
    /// </summary>
    public interface IFamilyTypeCreator
    {
        /// <summary>Brings the content's fitting families and routing preferences to the pipe type.</summary>
        void ApplyRoutingPreferences(Document document, MEPCurveType mepCurveType, TLOAutoroutingContainer container);

        /// <summary>The type of the content's family with the name, the family loaded or updated first.</summary>
        FamilySymbol LoadFamilySymbol(Document document, TLOFamilyContentBase familyContent, string symbolName);
    }
}
