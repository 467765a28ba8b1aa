using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace PlPlacer
{
    /// <summary>Per-element answer whether an element is an accumulation fitting (AccumulationAbsoluteSystem).</summary>
    public interface IAccumulationAbsoluteSystem
    {
        bool IsAccumulationFitting(ElementId elementId);

        void ResetCache();
    }

    /// <summary>Sorts elements into groups of connected accumulation fittings (AccumulationRelativeSystem).</summary>
    public interface IAccumulationRelativeSystem
    {
        List<List<Element>> GroupElements(IList<Element> elements);
    }

    /// <summary>Groups elements that are connected to each other; AccumulationRelativeSystem hands it the accumulation fittings.</summary>
    public interface IElementGroupingSystem
    {
        List<List<Element>> GroupConnectedElements(List<Element> elements);
    }
}
