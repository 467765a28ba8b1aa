/*
 * Limits how many exceptions are passed on to a wrapped handler. Every instance shares one static
 * budget, lock and timer, so at most ExceptionLimit exceptions (300 by default) reach the inner
 * handlers between two timer ticks, and later ones are returned unchanged. The first
 * HandleException call starts a 60-second periodic timer. Each tick refills the budget, or stops
 * the timer when a whole period passed with no exception. Instances are counted, so disposing or
 * finalizing the last one also stops the timer.
 */
using System;
using System.Threading;
using HmWpfExtensions;

namespace DaGeneral
{
    public class HmDelayedShutdownExceptionHandlerWrapper :
        IExceptionHandler,
        IDisposable
    {

        /// <summary>
        /// True while s_timer is set to fire periodically; it is read and written only under
        /// s_lock, so HandleException, OnTimer and Dispose agree on whether the timer must be
        /// started or stopped.
        /// </summary>
        static bool s_timerRunning;

        static int s_exceptionLimit;
        static int s_instanceCount;
        /// <summary>
        /// Budget left in the current timer period, shared by all instances; it counts down from
        /// s_exceptionLimit to zero and is refilled by OnTimer or by the ExceptionLimit setter.
        /// </summary>
        static int s_remainingExceptions;
        readonly static int s_timerInterval;

        readonly static object s_lock;

        readonly static Timer s_timer;

        readonly IExceptionHandler
          m_exceptionHandler;

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static HmDelayedShutdownExceptionHandlerWrapper()
        {

            s_timerInterval =
              60 * 1000; // = 60 seconds.

            s_instanceCount = 0;

            s_lock =
              new object();

            s_timerRunning = false;

            s_exceptionLimit =
              300;

            s_remainingExceptions =
              s_exceptionLimit;

            // Created with no due time or period, so the timer stays idle until HandleException
            // calls Change.
            s_timer =
              new Timer(
                new TimerCallback(OnTimer)
                );
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmDelayedShutdownExceptionHandlerWrapper(
          IExceptionHandler
            p_exceptionHandler)
        {

            if(p_exceptionHandler == null)
            {
                throw new System.ArgumentNullException(
                    "\"p_exceptionHandler\"");
            }

            m_exceptionHandler =
              p_exceptionHandler;

            // The count is raised only after the argument check, so an instance whose constructor
            // threw is never counted; the finalizer's null check depends on this.
            lock(s_lock)
            {

                s_instanceCount++;
            }
        }

        public static int InstanceCount
        {
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {

                lock (s_lock)
                {

                    return
                      s_instanceCount;
                }
            }
        }

        public static int ExceptionLimit
        {
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {

                lock(s_lock)
                {

                    return
                      s_exceptionLimit;
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {

                lock(s_lock)
                {

                    s_exceptionLimit =
                      value;

                    // Setting the limit also refills the budget at once: lowering it from 300 to
                    // 10 after 290 exceptions leaves 10 more to pass, not zero.
                    s_remainingExceptions = value;
                }
            }
        }

        #region IDisposable Members

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {

            Dispose(true);
        }
        #endregion IDisposable Members

        #region IExceptionHandler Members

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Exception HandleException(
            Exception p_exception,
            Guid p_guid_message_id)
        {

            bool

              b;

            lock(s_lock)
            {

                // The timer runs only while exceptions arrive; it is started by the first one
                // after startup or after OnTimer stopped it.
                if(s_timerRunning == false)
                {

                    s_timerRunning = true;

                    s_timer.Change(
                      s_timerInterval,
                      s_timerInterval);
                }

                // With the default limit of 300, calls 1 to 300 in one period take the budget from
                // 300 to 0 and are forwarded; call 301 finds 0, and its exception is returned as
                // it came in until the next tick.
                if(s_remainingExceptions > 0)
                {

                    s_remainingExceptions--;

                    b = true;
                }
                else
                {

                    b = false;
                }
            }

            // The inner handler is called outside the lock, so a slow handler does not hold up
            // other threads or the timer callback.
            return
              b ?
              m_exceptionHandler.HandleException(
                p_exception,
                p_guid_message_id) :
              p_exception;
        }
        #endregion IExceptionHandler Members

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Dispose(bool p_disposing)
        {
            lock(s_lock)
            {

                s_instanceCount--;

                // Only the last remaining instance stops the shared timer; otherwise it keeps
                // running for the instances still in use.
                if (s_instanceCount == 0 &&
                    s_timerRunning)
                {
                    s_timerRunning =
                      false;

                    // A due time and period of -1 (Timeout.Infinite) disable the timer without
                    // disposing it, so HandleException can start it again later.
                    s_timer.Change(
                      -1,
                      -1);
                }
            }

            if(p_disposing)
            {
                // http://msdn.microsoft.com/library/b1yfkh5e.aspx:
                // Take yourself off the Finalization queue.
                GC.SuppressFinalize(
                  this);

                // http://msdn.microsoft.com/library/3461f31w.aspx:
                // "... Finalizers only run when managed objects are being
                // collected, so you cannot guarantee their execution
                // during certain situations, such as when the common
                // language runtime (CLR) is shutting down.
                // Therefore, you should use finalizers only to clean up
                // unmanaged resources. ..."
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnTimer(object nullObject)
        {
            lock(s_lock)
            {

                // A full budget at a tick means no exception was handled during the past period,
                // so the timer is stopped until the next exception restarts it; otherwise the
                // budget is refilled, e.g. 295 left after 5 exceptions goes back to 300.
                if(s_remainingExceptions ==
                   s_exceptionLimit)
                {

                    s_timerRunning = false;

                    s_timer.Change(
                      -1,
                      -1);
                }
                else
                {

                    s_remainingExceptions =
                      s_exceptionLimit;
                }
            }
        }

        // http://msdn.microsoft.com/library/66x5z7ab.aspx:
        // Implement destructors in terms of Dispose.
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~HmDelayedShutdownExceptionHandlerWrapper()
        {

            // m_exceptionHandler is null only when the constructor threw before counting the
            // instance, so skipping Dispose keeps s_instanceCount from being decremented for an
            // uncounted object.
            if (m_exceptionHandler != null)
            {

                Dispose(false);
            }
        }
    }
}
