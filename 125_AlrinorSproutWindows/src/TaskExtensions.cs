using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The static class that provides non blocking wait method in a Task
    /// without deadlock on the UI thread.
    /// </summary>
    public static class TaskExtensions
    {
        #region Methods

        /// <summary>
        /// The non blocking Wait method synchronously waiting for the
        /// task to complete.
        /// </summary>
        /// <param name="task">Task to wait.</param>
        public static void NonBlockingWait(this Task task)
        {
            // This waits on the calling thread's dispatcher. CurrentDispatcher creates one if the
            // thread has none.
            NonBlockingWait(task, Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// The non blocking Wait method synchronously waiting for the
        /// task to complete.
        /// </summary>
        /// <param name="task">Task to wait.</param>
        /// <param name="dispatcher">Specified dispatcher</param>
        public static void NonBlockingWait(this Task task, Dispatcher dispatcher)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            if (dispatcher == null)
            {
                throw new ArgumentNullException(nameof(dispatcher));
            }

            // Each pass pushes a nested message loop that keeps input and rendering going, and
            // that loop ends when the queued callback runs. Then the task is checked again. A task
            // that is already complete returns without pumping.
            while (!task.IsCompleted)
            {
                DispatcherFrame frame = new DispatcherFrame();

                // Background priority is below input and render, so pending UI work is handled
                // before each frame ends.
                dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new DispatcherOperationCallback(delegate
                        {
                            frame.Continue = false;
                            return null;
                        }),
                    frame);
                Dispatcher.PushFrame(frame);
            }
        }
        #endregion
    }
}
