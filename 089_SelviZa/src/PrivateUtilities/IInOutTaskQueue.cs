using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A task queue that takes requests in and hands them to workers.
    /// </summary>
    public interface IInOutTaskQueue : ITaskQueue
    {
        int QueueTaskRequest(TaskQueueDataArrived requestCallback, ITaskRequest taskRequest);
        IList<int> QueueTaskRequests(TaskQueueDataArrived requestCallback, IList<ITaskRequest> taskRequests);
        void ReprioritizeTaskRequests(IDictionary<int, IComparable> taskRequestMaps);
        void CancelRequest(int requestId);
        void CancelRequests(IList<int> requestIds);
    }
}
