// Plain stand-in for the Revit API (Revit can't be had here): dynamic model updaters and the data
// handed to them. Updater data holds the ids it was made with; a committed transaction hands the
// elements added in it to the updaters whose addition triggers they pass.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum ChangePriority
    {
        Views = 0,
        MEPAccessoriesFittingsSegmentsWires = 1
    }

    public class AddInId
    {
        public AddInId(Guid val) { Guid = val; }
        public Guid Guid { get; }
    }

    public class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid guid)
        {
            AddInId = addInId;
            Guid = guid;
        }

        public AddInId AddInId { get; }
        public Guid Guid { get; }
    }

    public class UpdaterData
    {
        private readonly Document document;
        private readonly ICollection<ElementId> added;
        private readonly ICollection<ElementId> modified;
        private readonly ICollection<ElementId> deleted;

        public UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            this.document = document;
            this.added = added;
            this.modified = modified;
            this.deleted = deleted;
        }

        public Document GetDocument() => document;
        public ICollection<ElementId> GetAddedElementIds() => added;
        public ICollection<ElementId> GetModifiedElementIds() => modified;
        public ICollection<ElementId> GetDeletedElementIds() => deleted;
    }

    /// <summary>
    /// The registry of dynamic model updaters: keeps the registered updaters and the triggers added
    /// for them. Registering twice or adding a trigger for an unregistered updater throws, as in Revit.
    /// </summary>
    public static class UpdaterRegistry
    {
        private static readonly Dictionary<Guid, IUpdater> updaters = new Dictionary<Guid, IUpdater>();
        private static readonly Dictionary<Guid, List<KeyValuePair<ElementFilter, ChangeType>>> triggers = new Dictionary<Guid, List<KeyValuePair<ElementFilter, ChangeType>>>();

        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, false);

        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            Guid id = updater.GetUpdaterId().Guid;
            if (updaters.ContainsKey(id))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The updater is already registered.");
            }
            updaters[id] = updater;
            triggers[id] = new List<KeyValuePair<ElementFilter, ChangeType>>();
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => updaters.ContainsKey(id.Guid);

        public static void UnregisterUpdater(UpdaterId id)
        {
            if (!updaters.Remove(id.Guid))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The updater is not registered.");
            }
            triggers.Remove(id.Guid);
        }

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            List<KeyValuePair<ElementFilter, ChangeType>> list;
            if (!triggers.TryGetValue(id.Guid, out list))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The updater is not registered.");
            }
            list.Add(new KeyValuePair<ElementFilter, ChangeType>(filter, change));
        }

        /// <summary>What a commit does: each updater with an addition trigger gets the added elements its filters pass.</summary>
        internal static void ExecuteTriggered(Document document, ICollection<ElementId> addedElementIds)
        {
            foreach (KeyValuePair<Guid, List<KeyValuePair<ElementFilter, ChangeType>>> entry in new List<KeyValuePair<Guid, List<KeyValuePair<ElementFilter, ChangeType>>>>(triggers))
            {
                List<ElementId> added = new List<ElementId>();
                foreach (ElementId id in addedElementIds)
                {
                    if (entry.Value.Exists(trigger => trigger.Value.IncludesAddition && document.GetElement(id) != null && trigger.Key.PassesFilter(document, id)))
                    {
                        added.Add(id);
                    }
                }
                if (added.Count > 0)
                {
                    updaters[entry.Key].Execute(new UpdaterData(document, added, new List<ElementId>(), new List<ElementId>()));
                }
            }
        }

        public static void RemoveAllTriggers(UpdaterId id)
        {
            List<KeyValuePair<ElementFilter, ChangeType>> list;
            if (triggers.TryGetValue(id.Guid, out list))
            {
                list.Clear();
            }
        }
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }
}
