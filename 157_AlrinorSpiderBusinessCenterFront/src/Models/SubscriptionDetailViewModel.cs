/*
 * Holds what a subscription detail page needs: dates as strings, region choices, quota figures and
 * renewal state. Consumed, ConsumptionDetails and CanBeRenewed are computed on each read from the
 * stored properties, so those properties must be set before they are read. The Expected properties
 * and RegionGeography can only be set from within the assembly.
 */
using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class SubscriptionRegionViewModel
    {
        public int Id { get; set; }
        public string Name {get;set;}

        /// <summary>
        /// Copies only the Id and Name of a region into the lighter view shape.
        /// </summary>
        internal static SubscriptionRegionViewModel FromDto(Region x) => new SubscriptionRegionViewModel 
        {
            Id = x.Id,
            Name = x.Name
        };
    }

    public sealed class SubscriptionDetailViewModel
    {
        public string SubscriptionId { get; set; }
        public int PackageId { get; set; }
        public string PackageName { get; set; }
        public int UserId { get; set; }
        public int Status { get; set; }
        public long Remaining { get; set; }
        /// <summary>
        /// Derived on each read: a ConsumptionLimit of 1000 with 250 Remaining gives 750.
        /// </summary>
        public long Consumed => ConsumptionLimit - Remaining;
        public string StartDate { get; set; }
        public string CreationDate { get; set; }
        public string FirstActivationDate { get; set; }
        public string ExpiryDate { get; set; }
        public string RenewalDate { get; set; }
        public string CreatedByUser { get; set; }
        public int UserGroupId { get; set; }
        public string GroupName { get; set; }
        public string DistributionChannelName { get; set; }
        public int GracePeriodDays { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsTrial { get; set; }
        public string DealerName { get; set; }
        public long ConsumptionLimit { get; set; }
        public int[]              AssignedRegionIds   { get; set; }
        public IEnumerable<Tuple<bool, SubscriptionRegionViewModel>>      AllRegions          { get; set; }
        public ServicePackageRestrictionType RestrictionType        { get; set; }
        public int                RegionsPerSubscription      { get; set; }
        public bool               MarkForAutoRenewal          { get; set; }
        public int?               SentNotification            { get; set; }
        public string             ExpectedArticleNumber       { get; internal set; }
        public string             ExpectedUserName            { get; internal set; }
        public string             ExpectedSalesOrgName        { get; internal set; }
        public DateTime?          ExpectedRenewalDate         { get; internal set; }

        public bool IsEnterprise { get; set; }
        public bool IsXposExceeded { get; set; }
        public string AlrinorSensorSerialNumber { get; set; }
        public string AlrinorSensorHardwareId { get; set; }
        
        public IDictionary<int, List<InstallationQuotaHistoryDto>> InstallationQuotaHistory { get; set; }

        /// <summary>
        /// Builds a new dictionary on each read, with a single entry keyed by SubscriptionId and
        /// holding InstallationQuotaHistory. A null SubscriptionId makes the dictionary's Add throw
        /// ArgumentNullException.
        /// </summary>
        public IDictionary<string, IDictionary<int, List<InstallationQuotaHistoryDto>>> ConsumptionDetails =>
            new Dictionary<string, IDictionary<int, List<InstallationQuotaHistoryDto>>>
            {
                {SubscriptionId, InstallationQuotaHistory}
            };


        /// <summary>
        /// True only when the subscription is not cancelled, not a trial and not marked for
        /// auto-renewal, and it is also Expired, ExpiredByCancel or has a notification sent, or its
        /// expiry minus the grace days is before today. For example, an expiry 10 days ahead with
        /// 14 grace days falls 4 days back, so renewal is allowed. ExpiryDate is parsed with
        /// Convert.ToDateTime, so unparseable text throws.
        /// </summary>
        public bool CanBeRenewed => !this.IsCancelled && !this.IsTrial &&
                                !MarkForAutoRenewal &&
                                (Status == (int) SubscriptionStatus.Expired ||
                                 Status == (int) SubscriptionStatus.ExpiredByCancel ||
                                 (ExpiryDate != null && Convert.ToDateTime(ExpiryDate).AddDays(-GracePeriodDays).Date < DateTime.Now.Date) ||
                                 SentNotification != null);

        public QuotaCode? QuotaCode { get; set; }
        public IDictionary<int, string> RegionGeography { get; internal set; } = new Dictionary<int, string>();
    }
}
