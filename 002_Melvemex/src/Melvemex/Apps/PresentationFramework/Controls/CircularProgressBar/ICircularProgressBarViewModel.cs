namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    /// <summary>Step-wise progress as the long-running parts report it to the progress bar.</summary>
    public interface ICircularProgressBarViewModel
    {
        void GoNextStep();

        void GoNextStep(string message);

        void BeforeFinish(string message);
    }
}
