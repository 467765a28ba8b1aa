/*
 * Declares an internal query that returns failed Revit element ids, with the action status as an
 * out parameter.
 */
namespace Melvemex.PlPlacer.Interfaces.EventHandling
{
    internal interface IErrorManager
    {
        System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> GetFailedElementIds(out Melvemex.PlPlacer.Interfaces.Actions.EActionStatus status);
    }
}
