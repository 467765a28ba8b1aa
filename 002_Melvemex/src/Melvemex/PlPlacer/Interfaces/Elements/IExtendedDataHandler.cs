/*
 * Declares reading and writing ExtendedData on a Revit Element, as a get/set pair keyed by the
 * element.
 */
using Autodesk.Revit.DB;

namespace Melvemex.PlPlacer.Interfaces.Elements
{
    public interface IExtendedDataHandler
    {
        Melvemex.Revit.Utils.ExtendedData.ExtendedData GetExtendedData(Element element);

        void SetExtendedData(Element element, Melvemex.Revit.Utils.ExtendedData.ExtendedData extendedData);
    }
}
