/*
 * Throttles exceptions by stack trace. Each call hashes the exception's stack trace and counts how
 * often that hash has been seen, in a static dictionary shared by all instances. The exception
 * goes to the wrapped handler only when the count reaches the threshold; otherwise it is returned
 * untouched. One static lock guards the counts and threshold writes, and a hash's counter restarts
 * after each forward.
 */
using System;

namespace Melvemex.ErrorHandler
{
    public class ConcurrentExceptionHandler : IExceptionHandler
    {
        private readonly IExceptionHandler _exceptionHandler;

        /// <summary>
        /// Static, so one threshold applies to every instance; the static constructor starts it at
        /// 10.
        /// </summary>
        private static int _treshold;
        /// <summary>
        /// Keyed by the hex MD5 of a stack trace; entries are never removed, so it grows by one per
        /// distinct trace.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, int> _exceptionStorage;
        private static readonly object _thrSyncObject;

        public static int Treshold
        {
            get => _treshold;
            set
            {
                lock (_thrSyncObject)
                {
                    _treshold = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentExceptionHandler"/> class.
        /// </summary>
        /// <param name="exceptionHandler">The exception handler.</param>
        /// <exception cref="System.ArgumentNullException">exceptionHandler is null</exception>
        public ConcurrentExceptionHandler(IExceptionHandler exceptionHandler)
        {
            if (exceptionHandler == null)
            {
                throw new ArgumentNullException("exceptionHandler");
            }

            this._exceptionHandler = exceptionHandler;
        }

        static ConcurrentExceptionHandler()
        {
            _treshold = 10;
            _exceptionStorage = new System.Collections.Generic.Dictionary<string, int>();
            _thrSyncObject = new object();
        }

        /// <summary>
        /// The handle exception.
        /// </summary>
        /// <param name="exception">The exception to handle.</param>
        /// <param name="handlingInstanceId">The handling instance id.</param>
        /// <returns>The exception, or the result of the inner handler once the treshold has been reached.</returns>
        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            var hasTresholdBeenSurpassed = false;

            var stackTraceHash = GetStackTraceHash(exception.StackTrace);

            lock (_thrSyncObject)
            {
                // The first sighting stores 1 without comparing against the threshold, so even a
                // threshold of 1 or less forwards no earlier than the second sighting.
                if (!_exceptionStorage.ContainsKey(stackTraceHash))
                {
                    _exceptionStorage.Add(stackTraceHash, 1);
                }
                else
                {
                    var currentCount = _exceptionStorage[stackTraceHash] += 1;
                    // With the default of 10, the tenth sighting forwards and resets the count to
                    // 0; the next sighting counts as 1, so the next forward comes ten sightings
                    // later.
                    hasTresholdBeenSurpassed = currentCount >= Treshold;
                    if (hasTresholdBeenSurpassed)
                    {
                        _exceptionStorage[stackTraceHash] = 0; //Reset the counter for failures
                    }
                }
            }

            return !hasTresholdBeenSurpassed ? exception : this._exceptionHandler.HandleException(exception, handlingInstanceId);
        }

        private static string GetStackTraceHash(string input)
        {
            var encoder = System.Text.Encoding.Unicode.GetEncoder();
            // UTF-16 uses two bytes per char, so Length * 2 holds the whole string; the 16-byte
            // hash becomes 32 lowercase hex chars.
            var inputBytes = new byte[input.Length * 2];
            encoder.GetBytes(input.ToCharArray(), 0, input.Length, inputBytes, 0, true);
            var hash = System.Security.Cryptography.MD5.Create().ComputeHash(inputBytes);
            var sb = new System.Text.StringBuilder();
            foreach (var t in hash)
            {
                sb.Append(t.ToString("x2"));
            }

            return sb.ToString();
        }
    }
}
