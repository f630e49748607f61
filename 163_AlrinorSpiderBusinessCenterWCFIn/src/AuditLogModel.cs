/*
 * Describes one audit log record for transfer over WCF, with optional links to an owner, package,
 * dealer, channel and product, and with display strings prepared for a viewer.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class AuditLogModel
    {
        /// <summary>
        /// A const is static and is never part of the data contract; it only gives callers a shared
        /// string value.
        /// </summary>
        public const string LogDatabaseDoesNotExistException = "LogDatabaseDoesNotExistException";

        [DataMember]
        public string ObjectId { get; set; }

        [DataMember]
        public int? SubscriptionOwnerId { get; set; }
        
        [DataMember]
        public int? PackageId { get; set; }

        [DataMember]
        public int? DealerId { get; set; }

        [DataMember]
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Only this int crosses the wire. Its setter casts straight to LogCategory with no range
        /// check, so 9 arrives as (LogCategory)9 even when no member has that value.
        /// </summary>
        [DataMember]
        public int CategoryNumeric { get { return (int)Category; } set { Category = (LogCategory)value; } }

        [IgnoreDataMember]
        public LogCategory Category { get; set; }

        [DataMember]
        public System.DateTime CreatedDate { get; set; }

        [DataMember]
        public string CreatedUser { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public string ModifiedUserName { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public int SubscriptionType { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public bool HasAccess { get; set; }

        [DataMember]
        public string ActionTypeDisplay { get; set; }

        [DataMember]
        public string DescriptionDisplay { get; set; }

        [DataMember]
        public string ObjectIdDisplay { get; set; }
        
        [DataMember]
        public int? ProductId { get; set; }
    }
}
