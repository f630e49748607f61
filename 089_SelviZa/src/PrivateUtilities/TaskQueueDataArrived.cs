using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Called with a request's key and the data that its task returned.
    /// </summary>
    public delegate void TaskQueueDataArrived(Object key, Object data);
}
