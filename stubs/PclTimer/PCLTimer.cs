// Stands in for the Amoenus.PclTimer package (not served): a one-shot timer that runs an action
// once after the given number of seconds.
using System;
using System.Threading;

namespace Amoenus.PclTimer
{
    public class PCLTimer : IDisposable
    {
        private readonly Timer timer;
        private readonly long dueMilliseconds;

        public PCLTimer(Action action, int seconds)
        {
            dueMilliseconds = seconds * 1000L;
            timer = new Timer(state => action(), null, dueMilliseconds, Timeout.Infinite);
        }

        /// <summary>
        /// Starts the full countdown again.
        /// </summary>
        public void ResetTimer()
        {
            timer.Change(dueMilliseconds, Timeout.Infinite);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
