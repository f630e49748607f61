using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A request queued on a task queue: its key and priority.
    /// </summary>
    public interface ITaskRequest : IComparable
    {
        Object Key { get; }
        IComparable Priority { get; }
    }
}
