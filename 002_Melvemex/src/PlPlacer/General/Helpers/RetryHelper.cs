/*
 * Runs an action again and again, waiting 100 ms after each IOException, until it succeeds or the
 * timeout in milliseconds runs out. It then passes the last IOException to an optional failure
 * callback; any other exception escapes at once.
 */
#nullable disable

using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;

namespace PlPlacer.General.Helpers
{
    public static class RetryHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Retry(int timeout, Action action, Action<Exception> onFailure = null)
        {
            Exception e = null;

            bool success = false;
            // A timeout of 250 gives three tries. A timeout of zero or less gives none, so
            // onFailure is called with null.
            for (; timeout > 0; timeout -= 100)
            {
                try
                {
                    action?.Invoke();
                    success = true;
                    break;
                }
                catch (IOException ex)
                {
                    e = ex;
                }

                Thread.Sleep(100);
            }

            if (!success && (onFailure != null))
            {
                onFailure(e);
            }
        }
    }
}
