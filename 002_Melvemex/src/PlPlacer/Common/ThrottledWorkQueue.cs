/*
 * Runs callbacks asynchronously while a semaphore caps how many run at once: QueueWork takes a
 * slot before starting the work, the completion callback returns it, and WaitAll spins until every
 * slot is back.
 */
namespace PlPlacer.Common
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using System;
    using System.Threading;

    public class ThrottledWorkQueue
    {
        private readonly int maxConcurrency;
        private readonly SemaphoreSlim semaphore;

        public ThrottledWorkQueue()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // Eight slots per processor, e.g. 4 processors give 32.
            this.maxConcurrency = Environment.ProcessorCount << 3;
            this.semaphore = new SemaphoreSlim(this.maxConcurrency);
        }

        public int GetMaxConcurrency()
        {
            return this.maxConcurrency;
        }

        public void QueueWork(WaitCallback action, object state)
        {
            // Blocks the caller while all slots are in use.
            this.semaphore.Wait();
            action.BeginInvoke(state, new AsyncCallback(this.OnWorkCompleted), action);
        }

        private void OnWorkCompleted(IAsyncResult ar)
        {
            try
            {
                (ar.AsyncState as WaitCallback).EndInvoke(ar);
            }
            catch
            {
            }
            // EndInvoke rethrows the callback's exception, and the exception is swallowed so the
            // slot is always released.
            this.semaphore.Release();
        }

        public void WaitAll()
        {
            while (this.semaphore.CurrentCount < this.maxConcurrency)
            {
                Thread.Yield();
            }
        }
    }
}
