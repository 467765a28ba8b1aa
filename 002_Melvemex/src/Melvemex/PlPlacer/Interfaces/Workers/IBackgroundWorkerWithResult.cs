/*
 * Declares exception handling that takes a command id and returns an exception.
 */
namespace Melvemex.PlPlacer.Interfaces.Workers
{
    public interface IBackgroundWorkerWithResult
    {
        System.Exception HandleException(System.Exception ex, System.Guid commandId);
    }
}
