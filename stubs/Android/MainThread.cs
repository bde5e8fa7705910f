// Stand-in for Android's main (UI) thread and its Looper: one thread that runs posted work in order,
// with a SynchronizationContext so that async continuations come back to it, and the idle test that
// the text screen waits on.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android
{
    sealed class MainThread : SynchronizationContext
    {
        readonly Queue<Action> queue = new Queue<Action>();
        readonly TaskCompletionSource<bool> exited = new TaskCompletionSource<bool>();
        readonly Action afterEach;
        readonly Action<Exception> crash;
        readonly Thread thread;
        bool running, stopping;
        int operations;
        long lastWork = Environment.TickCount64;

        /// <summary>Starts the thread; afterEach runs after every item, crash gets what an item throws.</summary>
        public MainThread(Action afterEach, Action<Exception> crash)
        {
            this.afterEach = afterEach;
            this.crash = crash;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        public void Post(Action action)
        {
            lock (queue)
            {
                if (stopping) return;
                queue.Enqueue(action);
                Monitor.Pulse(queue);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return true; });

        public override SynchronizationContext CreateCopy() => this;

        // async void methods started on this thread: the app is still at work until they end.
        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        /// <summary>Runs f on this thread and waits for its result (default once the thread has stopped).</summary>
        public T Invoke<T>(Func<T> f)
        {
            if (IsCurrent) return f();
            var result = new TaskCompletionSource<T>();
            Post(() =>
            {
                try { result.SetResult(f()); }
                catch (Exception e) { result.SetException(e); }
            });
            Task.WaitAny(result.Task, exited.Task);
            return result.Task.IsCompleted ? result.Task.GetAwaiter().GetResult() : default(T);
        }

        /// <summary>
        /// Nothing queued or running, nothing run for a settle time, and no async void method still at
        /// work, unless the app waits for the person (a dialog or the camera), when a short settle will do.
        /// </summary>
        public bool IsIdle(bool personAwaited)
        {
            lock (queue)
            {
                if (running || queue.Count > 0) return false;
                var quiet = Environment.TickCount64 - lastWork;
                return personAwaited ? quiet >= 20 : quiet >= 100 && Volatile.Read(ref operations) == 0;
            }
        }

        /// <summary>Ends the thread after the item running now; what is queued is dropped.</summary>
        public void Stop()
        {
            lock (queue)
            {
                stopping = true;
                queue.Clear();
                Monitor.Pulse(queue);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action item;
                lock (queue)
                {
                    while (queue.Count == 0 && !stopping) Monitor.Wait(queue);
                    if (stopping) break;
                    item = queue.Dequeue();
                    running = true;
                }
                try
                {
                    item();
                    if (!stopping) afterEach();
                }
                catch (Exception e)
                {
                    crash(e);
                }
                lock (queue)
                {
                    running = false;
                    lastWork = Environment.TickCount64;
                }
            }
            exited.SetResult(true);
        }
    }
}
