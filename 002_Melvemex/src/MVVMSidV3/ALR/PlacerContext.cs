using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ALDLXMLSystem.ALR
{
    /// <summary>
    /// What an element copier works with: the source and family documents, their message
    /// helpers, the id map between them, the log and the transaction used for edits.
    /// </summary>
    public class PlacerContext
    {
        public Autodesk.Revit.ApplicationServices.Application Application { get; set; }
        public Document Document { get; set; }
        public Document FamilyDocument { get; set; }
        public MessageHelper Message { get; set; }
        public MessageHelper FamilyMessage { get; set; }
        public ElementIdMapper IdMapper { get; set; }
        public List<string> Log { get; set; } = new List<string>();
        public Transaction Transaction { get; set; }
    }

    /// <summary>
    /// Messages of one document.
    /// </summary>
    public class MessageHelper
    {
    }

    /// <summary>
    /// Maps element ids of the source document to the ids of their copies.
    /// </summary>
    public class ElementIdMapper
    {
        private readonly Dictionary<ElementId, ElementId> _map;

        public ElementIdMapper(IDictionary<ElementId, ElementId> map)
        {
            _map = new Dictionary<ElementId, ElementId>(map);
        }

        /// <summary>
        /// The id of the copy, or the invalid id when the source id has no copy.
        /// </summary>
        public ElementId MapId(ElementId sourceId)
        {
            ElementId targetId;
            return sourceId != null && _map.TryGetValue(sourceId, out targetId) ? targetId : ElementId.InvalidElementId;
        }
    }

    public static class CollectorHelper
    {
        public static IEnumerable<T> GetElements<T>(Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
        }
    }

    public static class ALElementId
    {
        public static bool IsInvalid(ElementId id)
        {
            return id == null || id == ElementId.InvalidElementId;
        }
    }

    public static class ParameterHelper
    {
        public static BuiltInParameterGroup GetGroup(Parameter parameter)
        {
            return parameter.Definition.ParameterGroup;
        }
    }
}
