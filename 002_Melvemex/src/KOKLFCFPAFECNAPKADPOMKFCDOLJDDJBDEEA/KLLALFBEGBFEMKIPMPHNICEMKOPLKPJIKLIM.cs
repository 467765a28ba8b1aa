namespace KOKLFCFPAFECNAPKADPOMKFCDOLJDDJBDEEA
{
    /// <summary>
    /// The third argument of the Revit-version material wrapper's GetTransparency
    /// (Melvemex.RevitAPI.Platform.IMaterial). No code in the tree reads a member of it, so it
    /// carries none.
    /// </summary>
    public class KLLALFBEGBFEMKIPMPHNICEMKOPLKPJIKLIM
    {
    }
}
