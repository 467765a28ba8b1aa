namespace Melvemex.ErrorHandler
{
    /// <summary>
    /// The handlers under Melvemex.ErrorHandler and Melvemex.ErrataGarden; being policy handlers,
    /// they can be listed in an exception policy entry.
    /// </summary>
    public interface IExceptionHandler : ExceptionHandlers.IPolicyExceptionHandler
    {
    }
}
