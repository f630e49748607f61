using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// The persisting worker that TaskQueueManager starts on each of its threads: runs the
    /// queue's requests through a TaskWrapper until told to stop.
    /// </summary>
    internal class PW
    {
        private readonly TaskWrapper _wrapper;

        public PW(TaskQueueManager.Task task, ITaskQueue queue)
        {
            _wrapper = new TaskWrapper(task, queue);
        }

        public void Entry()
        {
            _wrapper.RunTasks();
        }

        public void DisposeJoin()
        {
            _wrapper.Abort();
        }
    }
}
