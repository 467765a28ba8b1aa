/*
 * Handles an exception by writing its formatted text to the log under the executing assembly's
 * name with ERROR_FOUND, then returns the same exception.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Melvemex.Logging;
using Melvemex.ErrorHandler.Formatters;

namespace Melvemex.ErrorHandler
{
    public class MelvemexStandardHandler : IExceptionHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MelvemexStandardHandler() :
            base()
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            this.LogException(exception);
            return exception;
        }

        /// <summary>
        /// NoInlining keeps this method from being inlined into a caller in another assembly, where
        /// GetExecutingAssembly would report that caller's assembly instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogException(Exception exception)
        {
            LogWriter.Write(Assembly.GetExecutingAssembly().GetName().ToString(), Logger.LogMessages.ERROR_FOUND, ExceptionFormatter.Format(exception));
        }
    }
}
