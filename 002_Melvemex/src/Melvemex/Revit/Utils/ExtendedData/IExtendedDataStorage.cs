using Autodesk.Revit.DB;

namespace Melvemex.Revit.Utils.ExtendedData
{
    /// <summary>
    /// Reads and writes the ExtendedData kept on an element (implemented by
    /// Storage.ExtendedDataStorage).
    /// </summary>
    public interface IExtendedDataStorage
    {
        ExtendedData Read(Element a);

        void Write(Element a, ExtendedData b);
    }
}
