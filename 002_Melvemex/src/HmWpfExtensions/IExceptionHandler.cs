using System;

namespace HmWpfExtensions
{
    /// <summary>
    /// A handler in a chain of exception handlers: it gets the exception and the id of the
    /// handling, and returns the exception passed on (the same one, or a replacement).
    /// </summary>
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }
}
