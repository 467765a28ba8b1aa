// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Events, the
// arguments of the document events the add-in listens to. They carry what is set on them.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public class DocumentChangedEventArgs : EventArgs
    {
        public ICollection<ElementId> AddedElementIds { get; set; } = new List<ElementId>();
        public ICollection<ElementId> ModifiedElementIds { get; set; } = new List<ElementId>();

        public ICollection<ElementId> GetAddedElementIds() => AddedElementIds;
        public ICollection<ElementId> GetModifiedElementIds() => ModifiedElementIds;
    }

    public class DocumentClosedEventArgs : EventArgs
    {
    }

    public class DocumentSavedAsEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }

    /// <summary>Arguments of ApplicationInitialized (raised once Revit has finished starting).</summary>
    public class ApplicationInitializedEventArgs : EventArgs
    {
    }
}
