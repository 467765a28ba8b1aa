namespace Melvemex.Platform.Workers
{
    /// <summary>
    /// The worker showing a job's progress, resolved from the service container.
    /// </summary>
    public interface IProgressWorker
    {
        /// <summary>
        /// Advances the progress by one step and shows the message with it.
        /// </summary>
        void GoNextStep(string message);
    }
}
