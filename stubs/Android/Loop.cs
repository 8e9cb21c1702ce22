// Stand-in for Android (Xamarin.Android): the main (UI) looper. Not the real API.
// One dedicated thread runs every posted action in order; its SynchronizationContext posts to the
// same queue, so an `await` started on the UI thread continues there.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Host
{
    public sealed class UiLoop
    {
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<KeyValuePair<DateTime, Action>> delayed = new List<KeyValuePair<DateTime, Action>>();
        readonly Thread thread;
        bool running;
        DateTime lastBusy = DateTime.UtcNow;

        /// <summary>Exceptions thrown by actions on the loop (on Android they would crash the app).</summary>
        public readonly List<Exception> Errors = new List<Exception>();

        public UiLoop()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "UI loop" };
            thread.Start();
        }

        public bool IsLoopThread => Thread.CurrentThread == thread;

        public void Post(Action action) => PostDelayed(action, 0);

        public void PostDelayed(Action action, long delayMillis)
        {
            lock (gate)
            {
                if (delayMillis <= 0)
                    queue.Enqueue(action);
                else
                    delayed.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow.AddMilliseconds(delayMillis), action));
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs the action on the loop and waits for it; exceptions come back to the caller.</summary>
        public T Invoke<T>(Func<T> func)
        {
            if (IsLoopThread)
                return func();
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new AggregateException(error);
            return result;
        }

        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        /// <summary>
        /// Waits until the loop has had nothing to run for settleMillis (delayed actions due later
        /// than that do not count). False when timeoutMillis passes first.
        /// </summary>
        public bool WaitIdle(int settleMillis = 200, int timeoutMillis = 30000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            lock (gate)
            {
                while (true)
                {
                    var now = DateTime.UtcNow;
                    bool dueSoon = delayed.Exists(d => d.Key <= now.AddMilliseconds(settleMillis));
                    if (queue.Count == 0 && !running && !dueSoon && (now - lastBusy).TotalMilliseconds >= settleMillis)
                        return true;
                    if (now >= end)
                        return false;
                    Monitor.Wait(gate, 20);
                }
            }
        }

        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext(this));
            while (true)
            {
                Action next;
                lock (gate)
                {
                    while (true)
                    {
                        var now = DateTime.UtcNow;
                        for (int i = 0; i < delayed.Count; i++)
                        {
                            if (delayed[i].Key <= now)
                            {
                                queue.Enqueue(delayed[i].Value);
                                delayed.RemoveAt(i--);
                            }
                        }
                        if (queue.Count > 0)
                            break;
                        Monitor.Wait(gate, 20);
                    }
                    next = queue.Dequeue();
                    running = true;
                }
                try
                {
                    next();
                }
                catch (Exception e)
                {
                    lock (Errors)
                        Errors.Add(e);
                    Console.Error.WriteLine("Exception on the UI loop: " + e);
                }
                finally
                {
                    lock (gate)
                    {
                        running = false;
                        lastBusy = DateTime.UtcNow;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }

        sealed class UiSynchronizationContext : SynchronizationContext
        {
            readonly UiLoop loop;
            public UiSynchronizationContext(UiLoop loop) { this.loop = loop; }
            public override void Post(SendOrPostCallback d, object state) => loop.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => loop.Invoke(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
