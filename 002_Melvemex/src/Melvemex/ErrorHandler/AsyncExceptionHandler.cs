using System;

namespace Melvemex.ErrorHandler
{
    /// <summary>
    /// Passes the exception to a callback and returns it unchanged; despite the name the callback
    /// runs synchronously on the calling thread.
    /// </summary>
    public sealed class AsyncExceptionHandler : IExceptionHandler
    {
        private readonly Action<Exception> _exceptionHandlingCallback;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncExceptionHandler"/> class.
        /// </summary>
        public AsyncExceptionHandler(Action<Exception> exceptionHandlingCallback)
        {
            if (exceptionHandlingCallback == null)
            {
                // A null callback is rejected at construction, so HandleException never has to
                // check it.
                throw new ArgumentNullException("AsyncExceptionHandler");
            }

            _exceptionHandlingCallback = exceptionHandlingCallback;
        }

        #region Public Methods and Operators

        /// <summary>The handle exception.</summary>
        /// <param name="ex">The exception to handle.</param>
        /// <param name="handlingInstanceId">The handling instance identifier.</param>
        /// <returns>The exception given.</returns>
        public Exception HandleException(Exception ex, Guid handlingInstanceId)
        {
            this.HandleExceptionCallbackAsync(ex);

            return ex;
        }

        #endregion

        #region Methods

        private void HandleExceptionCallbackAsync(Exception ex)
        {
            try
            {
                // Exceptions from the callback are swallowed so handling cannot itself throw.
                this._exceptionHandlingCallback(ex);
            }
            catch
            {
                // ignored
            }
        }

        #endregion
    }
}
