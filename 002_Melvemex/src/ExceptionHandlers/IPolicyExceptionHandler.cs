namespace ExceptionHandlers
{
    using System;

    /// <summary>
    /// A handler in an exception policy entry; it gets the exception and returns the one passed
    /// to the next handler of the entry. Melvemex.ErrorHandler.IExceptionHandler is this contract.
    /// </summary>
    public interface IPolicyExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }
}
