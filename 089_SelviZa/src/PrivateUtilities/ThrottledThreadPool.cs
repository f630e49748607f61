using System;
using System.Threading;


namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Limits the number of simultaneously active threads and allows work to be queued for waiting threads
    /// </summary>
    public class ThrottledThreadPool : IDisposable
    {
        private readonly int maxThreads;
        private readonly QueueWithLimit<WaitCallback> queue;
        private long currentThreads;

        private readonly object mutex = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="maxQueue">max number of queued jobs</param>
        /// <param name="maxThreads">max number of simultaneously active threads</param>
        public ThrottledThreadPool(int maxQueue, int maxThreads)
        {
            this.maxThreads = maxThreads;
            queue = new QueueWithLimit<WaitCallback>(maxQueue);
            // A single dispatcher runs on a pool thread for the object's whole lifetime and takes
            // jobs in queue order.
            ThreadPool.QueueUserWorkItem(DispatchThread);
        }

        /// <summary>
        /// called by the thread that executed a task, handles cleanup and reporting back to the 
        /// Dispatch method
        /// </summary>
        private void AfterRunThread()
        {
            lock (this.mutex)
            {
                // Runs in a finally block, so a job that throws still frees its slot. PulseAll
                // wakes the dispatcher waiting for a free slot.
                currentThreads--;
                Monitor.PulseAll(this.mutex);
            }
        }

        /// <summary>
        /// Called once by the constructor. Sits and waits for new works and threads to be available
        /// </summary>
        /// <param name="vIgnored"></param>
        private void DispatchThread(object vIgnored)
        {
            for (; ; )
            {
                // Blocks while the queue is empty.
                WaitCallback toDispatch = queue.BlockingRemove();

                // indicates done
                if (toDispatch == null)
                {
                    return;
                }

                // wait for an available thread to run it
                lock (mutex)
                {
                    // A loop rather than a single test, so the count is checked again after every
                    // wake-up.
                    while (currentThreads >= maxThreads)
                        Monitor.Wait(mutex);
                    currentThreads++;
                }
                // run it
                WaitCallback rethis = delegate(object as_state)
                {
                    try
                    {
                        // Jobs always receive null as their state argument.
                        toDispatch(null);
                    }
                    finally
                    {
                        AfterRunThread();
                    }
                };
                ThreadPool.QueueUserWorkItem(rethis);
            }
        }

        /// <summary>
        /// Adds a new task to the queue.
        /// </summary>
        /// <param name="task">The task to add</param>
        public void Add(WaitCallback task)
        {
            queue.Add(task);
        }

        /// <summary>
        /// Declares we are done adding work.
        /// After you declaring done you can't use the object again.
        /// </summary>
        public void Done()
        {
            queue.EndOfData();
        }

        /// <summary>
        /// Implements interface dispose, simple calls <see cref="Done" />
        /// </summary>
        public void Dispose()
        {
            Done();
        }
    }
}
