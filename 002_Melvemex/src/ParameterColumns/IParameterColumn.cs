using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace DocumentFamilies
{
    /// <summary>
    /// A parameter column of the transfer layer: one parameter, of the family document
    /// (ParameterColumns.FamilyParameterColumn) or of a family type (InstanceParameterColumn), together
    /// with its transfer-layer definition. Declares the members the two columns mark as inherited.
    /// </summary>
    public interface IParameterColumn
    {
        /// <summary>The family document the parameter belongs to.</summary>
        Document GetDocument();

        /// <summary>The transfer-layer definition the column was made for.</summary>
        TLOParameterDefinition GetParameterDefinition();

        /// <summary>How the parameter stores its value.</summary>
        StorageType GetStorageType();

        /// <summary>Whether a formula can be set on the parameter (family parameters only).</summary>
        bool CanSetFormula();
    }
}
