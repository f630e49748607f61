/*
 * Holds one audit entry: the ids of the objects it touches, who made it and when, and the texts to
 * show. It is data only, with no logic.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// One audit log row with the texts shown for it.
    /// </summary>
    public class AuditLogModel
    {
        public string ObjectId { get; set; }
        /// <summary>
        /// The ids are nullable, so an entry may relate to any subset of owner, package, dealer,
        /// channel and product.
        /// </summary>
        public int? SubscriptionOwnerId { get; set; }
        public int? PackageId { get; set; }
        public int? DealerId { get; set; }
        public int? DistributionChannelId { get; set; }
        public LogCategory Category { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedUser { get; set; }
        public bool IsDeleted { get; set; }
        public string ModifiedUserName { get; set; }
        public string DistributionChannelName { get; set; }
        public int SubscriptionType { get; set; }
        public string DealerName { get; set; }
        public bool HasAccess { get; set; }
        /// <summary>
        /// Nothing here derives the Display texts from the raw fields, so whoever fills the model
        /// sets both.
        /// </summary>
        public string ActionTypeDisplay { get; set; }
        public string DescriptionDisplay { get; set; }
        public string ObjectIdDisplay { get; set; }
        public int? ProductId { get; set; }
    }
}
