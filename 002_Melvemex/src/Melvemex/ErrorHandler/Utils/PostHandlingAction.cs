/*
 * Step after an error is handled: none, notify and rethrow, or throw anew.
 */
namespace Melvemex.ErrorHandler.Utils
{
    public enum PostHandlingAction
    {
        None = 0,
        NotifyRethrow = 1,
        ThrowNewException = 2
    }
}
