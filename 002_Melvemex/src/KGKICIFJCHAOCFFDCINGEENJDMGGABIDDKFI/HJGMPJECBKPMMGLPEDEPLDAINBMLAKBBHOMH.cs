using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace KGKICIFJCHAOCFFDCINGEENJDMGGABIDDKFI
{
    /// <summary>Points a composite fitting family's parameter at the nested fitting type it holds.</summary>
    internal class HJGMPJECBKPMMGLPEDEPLDAINBMLAKBBHOMH
    {
        private readonly Melvemex.Placer.Revit.Business.FamilyParametersWriter writer;

        public HJGMPJECBKPMMGLPEDEPLDAINBMLAKBBHOMH(LookupTableStorage.IFileProvider fileProvider)
        {
            writer = new Melvemex.Placer.Revit.Business.FamilyParametersWriter(fileProvider);
        }

        /// <summary>Sets the composite family's parameter of the definition to the nested type.</summary>
        public void IPMDPGIMIPGFKMLCGCBMMFNLHNGIABJPJINH(Document compositeFamilyDocument, TLOParameterDefinition parameterDefinition, ElementId nestedSymbolId)
        {
            writer.SetParameterValue(new PlPlacer.FamilyLoading.ParameterAccessors.FamilyDocumentParameter(compositeFamilyDocument, parameterDefinition), nestedSymbolId);
        }
    }
}
