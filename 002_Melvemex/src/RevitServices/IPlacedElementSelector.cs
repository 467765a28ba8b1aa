using Autodesk.Revit.DB;

namespace RevitServices
{
    /// <summary>
    /// Selects a just-placed element and posts the follow-up Revit commands on it (implemented by
    /// PlacedElementSelector; called by the placer after a pipe or fitting is created).
    /// </summary>
    public interface IPlacedElementSelector
    {
        void SelectAndPostCommands<TElement>(Element element);
    }
}
