using Autodesk.Revit.DB;

namespace MBNKPCBOGLOEFCINLGLOIJKGIPKEDIDOKOLG
{
    /// <summary>
    /// Selects a just-placed element and posts the follow-up Revit commands on it (implemented by
    /// LLLMGOPN…; called by the placer after a pipe or fitting is created).
    /// </summary>
    public interface IGNLCFIJDAAAENJKDEGBFLFGHGOJIEIOAJBI
    {
        void NDOEJDPPKNDGICBGINDLJGDMHCDHBKEEFCHA<TElement>(Element element);
    }
}
