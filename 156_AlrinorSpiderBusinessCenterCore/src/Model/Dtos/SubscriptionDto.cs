/*
 * Subscription models built on one abstract base holding status, dates, package, user and region
 * ids. Create adds a string id and an optional user group, edit adds nothing, and the overview
 * base adds display names, consumption limit and grace period. The index and overview models
 * extend that base with quota, renewal and group details. A separate counter pairs a subscription
 * id with consumed time.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using System;

    public sealed class SubscriptionCreateDto : SubscriptionDtoBase
    {
        /// <summary>
        /// Declared again on the overview base rather than shared, so the create and overview
        /// models each carry their own copy.
        /// </summary>
        public string SubscriptionId { get; set; }
        /// <summary>
        /// Nullable here but a plain int on the overview model.
        /// </summary>
        public int? UserGroupId { get; set; }
    }

    public abstract class SubscriptionDtoBase
    {
        public SubscriptionStatus Status { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public int ServicePackageId { get; set; }
        public int UserId { get; set; }
        public DateTime? StartDate { get; set; }
        public int[] RegionsIds { get; set; }
    }

    /// <summary>
    /// Identical to the base; it exists only as a distinct type.
    /// </summary>
    public sealed class SubscriptionEditDto : SubscriptionDtoBase
    {
    }

    public sealed class SubscriptionIndexDto : SubscriptionOverviewDtoBase
    {
        public long Remaining { get; set; }
        public QuotaCode? QuotaCode { get; set; }

        public DateTime? CreationDate { get; set; }
        public DateTime? RenewalDate { get; set; }
        /// <summary>
        /// A nullable signed byte, so it holds a value from -128 to 127 or nothing.
        /// </summary>
        public sbyte? RegionalRestrictionStatus { get; set; }
        public bool? SapInconsistentStatus { get; set; }
        public bool IsEnterprise { get; set; }
        public bool IsXposExceeded { get; set; }
    }

    public class SubscriptionOverviewDto : SubscriptionOverviewDtoBase
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? FirstActivationDate { get; set; }
        public int UserGroupId { get; set; }
        public string UserGroupName { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsTrial { get; set; }
        public bool MarkForAutoRenewal { get; set; }
        public int? SentNotification { get; set; }
    }

    public abstract class SubscriptionOverviewDtoBase : SubscriptionDtoBase
    {
        public string SubscriptionId { get; set; }
        public string ServicePackageName { get; set; }
        public string ArticleNumber { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public long ConsumptionLimit { get; set; }
        public string CreatedByUser { get; set; }
        public string DistributionChannelName { get; set; }
        public string DealerName { get; set; }
        public int GracePeriodDays { get; set; }

        [NotForWcf]
        public string DistributionChannelNameNotTranslated { get; set; }
    }

    public sealed class SubscriptionQuotaCounterDto
    {
        public string SubscriptionId { get; set; }
        public TimeSpan ConsumedTime { get; set; }

        /// <summary>
        /// Formats as "SubscriptionId: id, ConsumedTime: time", using TimeSpan's default text.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(SubscriptionId)}: {SubscriptionId}, {nameof(ConsumedTime)}: {ConsumedTime}";
        }
    }
}
