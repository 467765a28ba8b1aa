// Plain stand-in for the Revit API (Revit can't be had here): worksets, model paths and the
// worksharing queries. With no central model here, elements count as not owned, current with
// central, and checkout succeeds for every element asked for.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class WorksetId
    {
        public WorksetId(int id) { IntegerValue = id; }
        public int IntegerValue { get; }
        public static WorksetId InvalidWorksetId => new WorksetId(-1);
        public override bool Equals(object obj) => obj is WorksetId && ((WorksetId)obj).IntegerValue == IntegerValue;
        public override int GetHashCode() => IntegerValue;
    }

    public class Workset
    {
        public WorksetId Id { get; set; }
        public string Name { get; set; }
        public bool IsEditable { get; set; } = true;
    }

    public class WorksetTable
    {
        private readonly Dictionary<int, Workset> worksets = new Dictionary<int, Workset>();

        /// <summary>The workset with this id; an unknown id gives a new editable workset.</summary>
        public Workset GetWorkset(WorksetId id)
        {
            Workset workset;
            if (!worksets.TryGetValue(id.IntegerValue, out workset))
            {
                workset = new Workset { Id = id };
                worksets[id.IntegerValue] = workset;
            }
            return workset;
        }
    }

    public class ModelPath
    {
        public ModelPath(string userVisiblePath) { UserVisiblePath = userVisiblePath; }
        internal string UserVisiblePath { get; }
        public bool ServerPath { get; set; }
        public string CentralServerPath { get; set; }
    }

    public static class ModelPathUtils
    {
        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path.UserVisiblePath;
    }

    public enum CheckoutStatus
    {
        OwnedByCurrentUser = 0,
        OwnedByOtherUser = 1,
        NotOwned = 2
    }

    public enum ModelUpdatesStatus
    {
        CurrentWithCentral = 0,
        NotYetInCentral = 1,
        DeletedInCentral = 2,
        UpdatedInCentral = 3
    }

    public static class WorksharingUtils
    {
        public static CheckoutStatus GetCheckoutStatus(Document document, ElementId elementId, out string owner)
        {
            owner = string.Empty;
            return CheckoutStatus.NotOwned;
        }

        /// <summary>The element's status as the document holds it (current with central unless set).</summary>
        public static ModelUpdatesStatus GetModelUpdatesStatus(Document document, ElementId elementId) =>
            document.ModelUpdates.TryGetValue(elementId.IntegerValue, out ModelUpdatesStatus status) ? status : ModelUpdatesStatus.CurrentWithCentral;

        public static ICollection<ElementId> CheckoutElements(Document document, ICollection<ElementId> elementsToCheckout) =>
            new List<ElementId>(elementsToCheckout);
    }
}
