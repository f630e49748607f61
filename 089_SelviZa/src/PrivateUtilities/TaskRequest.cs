using System;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    #region TaskRequest

    /// <summary>
    /// A request submitted for execution over queue
    /// </summary>
    public class TaskRequest : ITaskRequest
    {
        /// <summary>
        /// Generalized object to uniquely identify a request
        /// </summary>
        private Object _Key;

        /// <summary>
        /// Task priority
        /// </summary>
        private IComparable _Priority;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="key">The identity of the task.  Usually a distinct object.</param>
        /// <param name="priority">The priority of the task.</param>
        public TaskRequest(Object key, IComparable priority)
        {
            // Neither argument is checked, so a null priority only fails later, when CompareTo is
            // called on it.
            _Key = key;
            _Priority = priority;
        }

        /// <summary>
        /// The identity for the given task -- usually a distinct object
        /// </summary>
        public Object Key { get { return _Key; } }

        /// <summary>
        /// Priority used to order processing in queues that support it
        /// </summary>
        public IComparable Priority { get { return _Priority; } }

        /// <summary>
        /// Comparison operator that affects ordering in the queue
        /// </summary>
        /// <param name="obj">Task reqeust object.</param>
        /// <returns>CompareTo on the priorities</returns>
        public int CompareTo(Object obj)
        {
            // Only another TaskRequest can be compared; a different ITaskRequest type or null
            // throws an ArgumentException.
            TaskRequest tr = obj as TaskRequest;
            if (null == tr)
                throw SyroNo<System.ArgumentException>.ConstructFromResource(StringTable.IllegalArgument);
            // Requests are ordered by priority alone, so two requests with different keys but
            // equal priority compare as 0.
            return _Priority.CompareTo(tr._Priority);
        }
    }

    #endregion
}
