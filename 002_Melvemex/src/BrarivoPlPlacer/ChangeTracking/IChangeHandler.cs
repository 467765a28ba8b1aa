namespace BrarivoPlPlacer.ChangeTracking
{
    using Autodesk.Revit.DB;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One reaction to model changes, run by ChangeUpdaterManager through a Revit updater: which
    /// elements and changes trigger it, and what it does with the added elements once Revit is idle.
    /// </summary>
    public interface IChangeHandler
    {
        Guid UpdaterGuid { get; }

        string GetName();

        bool IsEnabled(Document document);

        ElementFilter GetElementFilter();

        ChangeType GetChangeType();

        void HandleAddedElements(Document document, ICollection<ElementId> addedElementIds);
    }
}
