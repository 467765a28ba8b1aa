// The loader's missing pieces, written from their callers (Loader.Initialize and the placer).

namespace CACFEMLEDKEKJMECOLBODBHOMCKELKKBFJLH
{
    /// <summary>
    /// The progress indicator the loader registers (ExtendedCircularProgressBarViewModel) as the
    /// placer drives it: step count, indeterminate mode, description text, and the step methods.
    /// </summary>
    public interface LLDMIOAPHKEMDMFOFJFPPLBCFMNCCEOKNEIM : Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar.ICircularProgressBarViewModel
    {
        int Steps { get; set; }

        bool IsIndeterminate { get; set; }

        string Description { get; set; }
    }
}

namespace PEKMCIDMGJKOPKBIKHPJFOKDGMJBJAFACGMP
{
}
