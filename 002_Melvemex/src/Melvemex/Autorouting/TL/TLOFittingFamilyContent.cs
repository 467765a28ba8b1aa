using System;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An obbject of this class represents the content of a <see cref="TLOFittingFamilyDefinition"/> instance in a full TLO-Element.
    /// </summary>
    [Serializable]
    public class TLOFittingFamilyContent : TLOFittingFamilyContentBase
    {
        /// <summary>
        /// Initializes an instance of <see cref="TLOFittingFamilyContent"/>.
        /// </summary>
        /// <param name="parametersContent">The dynamically/statically feed parameters of the element.</param>
        /// <param name="familyDefinition">The definition of the fitting family content.</param>
        public TLOFittingFamilyContent(TLOParametersContent parametersContent, TLOFittingFamilyDefinition familyDefinition) : base(parametersContent, familyDefinition)
        {
        }

        /// <summary>
        /// Retrieves the definition of the fitting family content.
        /// </summary>
        /// <returns>The definition of the content.</returns>
        public override TLOFittingFamilyDefinition GetFittingFamilyDefinition()
        {
            // The base constructor only accepts a TLOFittingFamilyDefinition, so this cast gives
            // back that same object; it is null only when null was passed in.
            TLOFittingFamilyDefinition result = this.FamilyDefinition as TLOFittingFamilyDefinition;

            return result;
        }
    }
}
