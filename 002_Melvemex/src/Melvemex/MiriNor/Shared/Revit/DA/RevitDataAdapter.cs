using System.Collections.Generic;
using Autodesk.Revit.DB;
using Shared.Revit.Common;

namespace Melvemex.MiriNor.Shared.Revit.DA
{
    /// <summary>
    /// What the pipe-length export reads from the model besides the geometry: the elements that
    /// are exported even when they stand alone (the blacklist), and an element's product data.
    /// </summary>
    public class RevitDataAdapter
    {
        private readonly HashSet<ElementId> blacklist;

        public RevitDataAdapter(IEnumerable<ElementId> blacklist)
        {
            this.blacklist = new HashSet<ElementId>(blacklist);
        }

        public bool IsInBlacklist(ElementId id) => blacklist.Contains(id);

        /// <summary>
        /// The product data of the element, read from its type's shared parameters, and from the
        /// instance's where the type has none.
        /// </summary>
        public ProductInformationDTO EXPGetProduktInformationDTO(Element element)
        {
            var type = element.Document?.GetElement(element.GetTypeId());
            var classification = type?.get_Parameter(ParameterTemplate.SystemClassification) ?? element.get_Parameter(ParameterTemplate.SystemClassification);
            var generic = type?.get_Parameter(ParameterTemplate.Generic) ?? element.get_Parameter(ParameterTemplate.Generic);
            return new ProductInformationDTO
            {
                SystemClassificationInfo = classification?.AsString() ?? string.Empty,
                IsGeneric = generic != null && generic.AsInteger() == 1
            };
        }
    }

    public class ProductInformationDTO
    {
        public string SystemClassificationInfo { get; set; }
        public bool IsGeneric { get; set; }
    }
}
