// Plain stand-in for the Revit API (Revit can't be had here): dynamic model updaters and the data
// handed to them. Updater data holds the ids it was made with.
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
        public Guid GetGUID() => Guid;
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
        public Guid GetGUID() => Guid;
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

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }
}
