using System;
using System.Threading;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Manage threads for an enqueued task
    /// </summary>
    public class TaskQueueManager : IDisposable
    {
        /// <summary>
        /// The task to start for each thread
        /// </summary>
        public delegate Object Task(Object argument);

        /// <summary>
        /// The persisting worker tasks
        /// </summary>
        PW[] _ptaskQueues = null;

        /// <summary>
        /// Our queue
        /// </summary>
        ITaskQueue _taskQueue = null;

        /// <summary>
        /// The threads we have created to host our queue;
        /// </summary>
        Thread[] _pthreads = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="task">The task to enqueue</param>
        /// <param name="queue">The priority queue to manage</param>
        /// <param name="maxThreads">The maximum threads to manage</param>
        /// <param name="queueName">The name of the current queue</param>
        public TaskQueueManager(Task task, ITaskQueue queue, int maxThreads, string queueName)
        {
            // Every worker shares this one queue, and terminating it is what lets their loops end.
            _taskQueue = queue;
            _ptaskQueues = new PW[maxThreads];
            _pthreads = new Thread[maxThreads];
            // The threads start right away in the constructor; when maxThreads is 0, no thread is
            // made.
            for (int i = 0; i < maxThreads; i++)
            {
                _ptaskQueues[i] = new PW(task, queue);
                _pthreads[i] = new Thread(_ptaskQueues[i].Entry);
                // Threads are named like "queueName[0]" so that they can be told apart in a
                // debugger.
                _pthreads[i].Name = queueName + "[" + i + "]";
                _pthreads[i].Start();
            }
        }

        /// <summary>
        /// Wind up making sure everything gets done sometime.
        /// </summary>
        private void Join()
        {
            // Join sets _ptaskQueues to null, so a second Dispose skips this block.
            if (null != _ptaskQueues)
            {
                for (int i = 0; i < _ptaskQueues.Length; i++)
                {
                    PW tq = _ptaskQueues[i];
                    // All workers are told to stop before any thread is joined, so that they can
                    // wind down at the same time and not one after another.
                    tq.DisposeJoin();
                }
                _ptaskQueues = null;
                for (int i = 0; i < _pthreads.Length; i++)
                    _pthreads[i].Join();
                _pthreads = null;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Forcibly dispose of all queues, terminating all threads
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Terminate the queue and join all worker threads.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // This runs on every Dispose call, including a second one, so TerminateQueue has to
            // accept being called more than once.
            this._taskQueue.TerminateQueue();       // Terminate if not already done

            // No matter what, wrap it up
            this.Join();
        }

        #endregion
    }
}
