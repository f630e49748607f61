using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// The worker side of a task queue.
    /// </summary>
    public interface ITaskQueue
    {
        Object GetNextRequest();
        void RequestComplete(object key, object data);
        void TerminateQueue();
    }
}
