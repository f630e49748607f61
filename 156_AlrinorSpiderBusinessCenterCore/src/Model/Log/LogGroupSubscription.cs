namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System;

    /// <summary>
    /// Logging of group subscription 
    /// </summary>
    public class LogGroupSubscription
    {
        // ReSharper disable HeapView.ObjectAllocation.Possible
        public int LogId { get; set; }

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public int? GroupId { get; set; }

        /// <summary>
        /// Nullable fields hold only what the logged change touched; null means the value was not
        /// recorded.
        /// </summary>
        public int? PackageId { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public int? Status { get; set; }

        // ReSharper disable HeapView.ObjectAllocation.Possible
        public Log Log { get; set; }

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public GroupSubscription GroupsSubscriptions { get; set; }
    }
}
