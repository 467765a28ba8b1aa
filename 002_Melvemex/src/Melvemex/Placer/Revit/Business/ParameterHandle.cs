using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace FamilyParameterAccess
{
    /// <summary>
    /// One parameter of a family document together with its transfer-layer definition, as
    /// Melvemex.Placer.Revit.Business.FamilyParametersWriter writes it (the same shape as the
    /// column ParameterColumns.FamilyParameterColumn, whose member names are the scrambled ones).
    /// </summary>
    public interface ParameterHandle
    {
        /// <summary>The family document the parameter belongs to.</summary>
        Document GetDocument();

        TLOParameterDefinition GetDefinition();

        StorageType GetStorageType();

        /// <summary>Whether the parameter can take a formula instead of a value.</summary>
        bool CanSetFormula();

        void SetFormula(string formula);

        void Set(int value);

        void Set(double value);

        void Set(string value);

        void Set(ElementId value);
    }
}
