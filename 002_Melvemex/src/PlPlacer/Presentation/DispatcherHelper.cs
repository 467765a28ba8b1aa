using System;
using System.Windows.Threading;

namespace PlPlacer.Presentation
{
    /// <summary>
    /// Klasse zur Betätigung der .net-Variante von DoEvents.
    /// Bedarf: vlt. für die UI-Updates während eines längeren Prozesses.
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Blocks until every queued dispatcher operation above Background priority has run, then
        /// returns.
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // ExitFrame runs at Background priority, after the higher priority work, including
            // rendering, and it ends the frame.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), (object) frame);
            try
            {
                // PushFrame throws InvalidOperationException while dispatcher processing is
                // suspended; the exception is ignored and the method returns without pumping.
                Dispatcher.PushFrame(frame);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private static object ExitFrame(object frame)
        {
            ((DispatcherFrame) frame).Continue = false;
            return null;
        }
    }
}
