/*
 * Revit element contracts: an inspector that classifies an element id as pipe, fitting or
 * accessory and tests whether two elements are connected, plus two groupers that return element
 * lists split into nested groups.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace PlPlacer.Revit.Elements
{
    public interface IElementInspector
    {
        void Initialize();

        bool IsPipe(ElementId elementId);

        bool IsFitting(ElementId elementId);

        bool IsAccessory(ElementId elementId);

        bool AreConnected(ElementId firstId, ElementId secondId);
    }

    public interface IElementGrouper
    {
        List<List<Element>> GroupElements(IList<Element> elements);
    }

    public interface IConnectedElementGrouper
    {
        List<List<Element>> GroupConnected(List<Element> elements);
    }
}
