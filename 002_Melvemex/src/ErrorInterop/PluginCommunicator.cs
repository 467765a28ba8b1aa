using Melvemex.Shared.General.Exceptions;
using System.Runtime.CompilerServices;

namespace ErrorInterop
{
    /// <summary>
    /// Process-wide holder for one pending error reported from native code. It keeps at most one
    /// error at a time, and each report overwrites the previous one.
    /// </summary>
    public class PluginCommunicator : IPluginCommunicator
    {
        private static PluginCommunicator instance;
        private EDaltavoException storedException;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PluginCommunicator()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private PluginCommunicator()
            : base()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            storedException = null;
        }

        /// <summary>
        /// Copies the error into a managed exception, carrying over the stack trace, top of stack
        /// and severity. A null argument clears any pending error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ReportError(IErrorInfo orignalExceptionEx)
        {
            if ( orignalExceptionEx != null )
            {
                storedException = CreateException(orignalExceptionEx);

                storedException.StackTrace = orignalExceptionEx.StackTrace;
                storedException.TopOfStackTrace = orignalExceptionEx.TopOfStackTrace;
                storedException.ErrorServerity = orignalExceptionEx.Severity;                
            }
            else
                storedException = null;
        }

        /// <summary>
        /// Take-and-clear: a second call returns null until a new error is reported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual IErrorInfo TakeError()
        {
            EDaltavoException orignalEDaltavoException = storedException;
            storedException = null;

            return orignalEDaltavoException;
        }

        /// <summary>
        /// Lazy creation with no locking. If two threads race on first use, each can get a
        /// different instance, and errors stored on one are lost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PluginCommunicator GetInstance()
        {
            if ( PluginCommunicator.instance == null )
                PluginCommunicator.instance = new PluginCommunicator();            

            return PluginCommunicator.instance;
        }

        /// <summary>
        /// Zero means success; any other code throws. It throws even when no error was stored, in
        /// which case a generic exception is raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckResult(int resultCode)
        {
            if ( resultCode != 0 )
            {            
                GetInstance().ThrowStoredException();
            }
        }

        /// <summary>
        /// Throws a fresh exception with the stored one as its inner exception, so both stacks are
        /// kept. The stored error is consumed, so it is thrown only once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ThrowStoredException()
        {
            EDaltavoException orignalEDaltavoException = TakeError() as EDaltavoException;

            if ( orignalEDaltavoException != null )
            {
                EDaltavoException newEDaltavoException = CreateException(orignalEDaltavoException);
                newEDaltavoException.SetInnerException(orignalEDaltavoException);

                throw newEDaltavoException;
            }
            else
            {
                // Nothing was stored, so a fixed error code is used.
                throw new EDaltavoException(1095500354);
            }
        }

        /// <summary>
        /// Only parameters 0 through 4 are carried over into the new exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EDaltavoException CreateException(IErrorInfo orignalExceptionEx)
        {
            object p1 = orignalExceptionEx.Parameter(0);
            object p2 = orignalExceptionEx.Parameter(1);
            object p3 = orignalExceptionEx.Parameter(2);
            object p4 = orignalExceptionEx.Parameter(3);
            object p5 = orignalExceptionEx.Parameter(4);

            return new EDaltavoException (orignalExceptionEx.ErrorCode, (Melvemex.Shared.General.Langerr.XSeverity)orignalExceptionEx.Severity, p1, p2, p3, p4, p5);
        }

    }
}
