/*
 * Represents a user's subscription to a service package: status, lifetime, key dates, trial and
 * cancellation flags, quota and grace settings, and the names of group subscriptions. Status and
 * Lifetime are enums sent as ints through Numeric wrappers, while the enum properties themselves
 * are ignored by the serializer. The const strings are not serialized; they name parameters and
 * error identifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Subscription
    {
        /// <summary>
        /// Several parameter names match property names, such as ExpiryDate and ArticleNumber.
        /// Status and Lifetime, however, name the enum properties, not the StatusNumeric and
        /// LifetimeNumeric members that travel on the wire.
        /// </summary>
        public const string ServicePackageNameParameter = "ServicePackageName";
        public const string StatusParameter = "Status";
        public const string ExpiryDateParameter = "ExpiryDate";
        public const string IsGroupSubscriptionParameter = "IsGroupSubscription";
        public const string LifetimeParameter = "Lifetime";
        public const string ArticleNumberParameter = "ArticleNumber";
        public const string LicenseCountExceededException = "LicenseCountExceededException";
        public const string NoAccesToArticle = "NoAccesToArticle";
        public const string SubscriptionIdMustBeUnique = "SubscriptionIdMustBeUnique";
        public const string CreateSubscriptionException = "CreateSubscriptionException";
        public const string NoRegionSelectedException = "NoRegionSelectedException";
        public const string NonUserPrivilegeEnterpriseSubscriptionException = "NonUserPrivilegeEnterpriseSubscriptionException";
        public const string NoBulkActionPermission = "NoBulkActionPermission";

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int ServicePackageId { get; set; }

        [DataMember]
        public int StatusNumeric
        {
            get { return (int)Status; }
            set { Status = (SubscriptionStatus)value; }
        }


        [IgnoreDataMember]
        public SubscriptionStatus Status { get; set; }

        /// <summary>
        /// All four dates are nullable, so an unset date arrives as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? ExpiryDate { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? FirstActivationDate { get; set; }

        [DataMember]
        public Order Order { get; set; }

        [DataMember]
        public bool IsGroupSubscription { get; set; }

        [DataMember]
        public bool IsCancelled { get; set; }

        [DataMember]
        public bool IsTrial { get; set; }

        /// <summary>
        /// The cast accepts any int, so an undefined lifetime value round-trips unchanged.
        /// </summary>
        [DataMember]
        public int LifetimeNumeric
        {
            get { return (int) Lifetime; }
            set { Lifetime = (ServicePackageLifetime) value; }
        }
        [IgnoreDataMember]
        public ServicePackageLifetime Lifetime { get; set; }

        [DataMember]
        public bool QuotaOverRun { get; set; }

        /// <summary>
        /// GracePeriodDays and SubscriptionPeriodInDays are plain ints that default to 0 when not
        /// sent.
        /// </summary>
        [DataMember]
        public int GracePeriodDays { get; set; }

        [DataMember]
        public int SubscriptionPeriodInDays { get; set; }

        [DataMember]
        public IList<string> GroupSubscriptionsNames { get; set; }

        [DataMember]
        public string ServicePackageName { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }
    }
}
