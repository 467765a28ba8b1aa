/*
 * Declares a Revit updater description: its id, name, change type and category filter, an Execute
 * callback that receives the changed element ids, and a per-document applicability check.
 */
namespace Melvemex.PlPlacer.Interfaces.Updaters
{
    public interface IElementUpdater
    {
        System.Guid GetUpdaterId();
        string GetUpdaterName();
        Autodesk.Revit.DB.ChangeType GetChangeType();
        Autodesk.Revit.DB.ElementCategoryFilter GetElementFilter();
        void Execute(Autodesk.Revit.DB.Document document, System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> changedElementIds);

        bool IsApplicable(Autodesk.Revit.DB.Document document);
    }
}
