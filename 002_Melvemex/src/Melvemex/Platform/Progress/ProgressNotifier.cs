namespace Melvemex.Platform.Progress
{
    /// <summary>
    /// Base of the notifiers that report the steps of a long-running placer job (e.g.
    /// Melvemex.Productline.Generator.ExistingElementCheckNotifier, which shows each warning as a step).
    /// </summary>
    public abstract class ProgressNotifier
    {
    }
}
