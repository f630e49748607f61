/*
 * Log detail for a subscription change, storing owner, package, expiry, status, flags and
 * free-form data, with a required Log link and an optional subscription link.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Logging of subscription.  
    /// </summary>
    public class LogSubscription
    {
        // ReSharper disable HeapView.ObjectAllocation.Possible
        public int LogId { get; set; }

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public int? SubscriptionOwnerId { get; set; }

        public int? PackageId { get; set; }

        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Not nullable, unlike PackageId and GroupId, so every row stores a status value, 0 by
        /// default.
        /// </summary>
        public int Status { get; set; }

        public bool? IsAutoSubscription { get; set; }

        public bool IsEs { get; set; }

        public int? GroupId { get; set; }

        public string Data { get; set; }

        // ReSharper disable HeapView.ObjectAllocation.Possible
        [Required(AllowEmptyStrings = false)]

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public Log Log { get; set; }

        /// <summary>
        /// Navigation named in the plural, though it holds a single Subscription.
        /// </summary>
        public Subscription Subscriptions { get; set; }
    }
}
