using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using InstanceParameterColumn = OJDMMPFLMALLOGCNJIDADNEFLCJOCMGPHHAE.InstanceParameterColumn;

namespace PlPlacer.FamilyLoading
{
    internal static partial class ParameterAccessors
    {
        /// <summary>
        /// A parameter of a family type, as FamilyParameterWriter writes it: the type's column
        /// InstanceParameterColumn (same constructor; its members are the scrambled names of these).
        /// </summary>
        internal class FamilySymbolParameter : IParameterAccessor
        {
            private readonly InstanceParameterColumn column;

            public FamilySymbolParameter(FamilySymbol symbol, TLOParameterDefinition definition)
            {
                column = new InstanceParameterColumn(symbol, definition);
            }

            public Document GetDocument() => column.BIJAGADOKEKHCBMAFNLFOMHPOOPDANCPBEDK();
            public TLOParameterDefinition GetDefinition() => column.DKBBKBOIBLMBFLDPJPGBCJPIMNCLEAPDHKAI();
            public StorageType GetStorageType() => column.PHOFFFBBPJAFJIEAJIKFDBFBIJLINNAOFIHG();
            public bool CanSetFormula() => column.CAIHPOGNHFKKMHOIMDGONEKOLJGGGIFOCKAF();
            public void SetFormula(string formula) => column.ODJEKNMBINAPOKIAALCIKMFAHNFAHPBJALGL(formula);
            public void Set(int value) => column.MIJIMKOONHJDAPPPIFNIMLPBNAMLCFKEGOJB(value);
            public void Set(double value) => column.MIJIMKOONHJDAPPPIFNIMLPBNAMLCFKEGOJB(value);
            public void Set(string value) => column.MIJIMKOONHJDAPPPIFNIMLPBNAMLCFKEGOJB(value);
            public void Set(ElementId value) => column.MIJIMKOONHJDAPPPIFNIMLPBNAMLCFKEGOJB(value);
        }
    }
}
