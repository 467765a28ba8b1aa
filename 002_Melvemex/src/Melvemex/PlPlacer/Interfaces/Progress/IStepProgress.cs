/*
 * Declares step-based progress: a step count, an indeterminate flag, GoNextStep with or without a
 * message, and BeforeFinish.
 */
namespace Melvemex.PlPlacer.Interfaces.Progress
{
    public interface IStepProgress
    {
        bool IsIndeterminate
        {
            get;
            set;
        }

        int Steps
        {
            get;
            set;
        }

        void BeforeFinish(string message);

        void GoNextStep(string message);

        void GoNextStep();
    }
}
