using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using InstanceParameterColumn = ParameterColumns.InstanceParameterColumn;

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

            public Document GetDocument() => column.GetDocument();
            public TLOParameterDefinition GetDefinition() => column.GetParameterDefinition();
            public StorageType GetStorageType() => column.GetStorageType();
            public bool CanSetFormula() => column.CanSetFormula();
            public void SetFormula(string formula) => column.SetFormula(formula);
            public void Set(int value) => column.SetValue(value);
            public void Set(double value) => column.SetValue(value);
            public void Set(string value) => column.SetValue(value);
            public void Set(ElementId value) => column.SetValue(value);
        }
    }
}
