/*
 * Carries one subscription's display state: identifiers, status, dates, limits, regions, quota
 * history and sensor details. Consumed and CanBeRenewed are computed on every read from the other
 * properties, so they always reflect the values set last and store nothing themselves.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class SubscriptionViewUserModel
    {
        public string SubscriptionId { get; set; }
        public string PackageName { get; set; }
        public int UserId { get; set; }
        public SubscriptionStatus Status { get; set; }
        public long Remaining { get; set; }

        /// <summary>
        /// Derived as the subscription limit minus what is left: a limit of 1000 with Remaining 250
        /// gives 750. Nothing clamps the result, so a Remaining above the limit yields a negative
        /// value.
        /// </summary>
        public long Consumed => SubscriptionConsumptionLimit - Remaining;

        public DateTime? StartDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? FirstActivationDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? RenewalDate { get; set; }
        public string CreatedByUser { get; set; }
        public int UserGroupId { get; set; }
        public string GroupName { get; set; }
        public string DistributionChannelName { get; set; }
        public int GracePeriodDays { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsTrial { get; set; }
        public string DealerName { get; set; }
        public long ArticleConsumptionLimit { get; set; }
        public long SubscriptionConsumptionLimit { get; set; }
        public string ArticleNumber { get; set; }
        public int Lifetime { get; set; }
        public int[] RegionsIds { get; set; }
        public IEnumerable<Tuple<bool, Region>> AllRegions { get; set; }
        public ServicePackageRestrictionType RestrictionType { get; set; }
        public int RegionsPerSubscription { get; set; }
        public IEnumerable<IEnumerable<double[]>> RegionPolygons { get; set; }
        public int ServicePackageId { get; set; }
        public bool IsEnterprise { get; set; }
        public bool IsXposExceeded { get; set; }
        public QuotaCode? QuotaCode { get; set; }
        public bool CanBeRenewed
        {
            get
            {
                // Cancelled, trial or auto-renewing subscriptions are never renewable, whatever
                // their status or dates.
                if (IsCancelled || IsTrial || MarkForAutoRenewal)
                    return false;

                // Either expired status makes it renewable without looking at any date.
                if (Status == SubscriptionStatus.Expired || Status == SubscriptionStatus.ExpiredByCron)
                    return true;

                // && binds tighter than ||, so a non-null SentNotification alone returns true even
                // when ExpiryDate is null. Otherwise renewal opens once the expiry date minus
                // GracePeriodDays falls before today, compared by local calendar date: expiry ten
                // days ahead with 14 grace days gives a cutoff four days back, so true; with 5
                // grace days the cutoff is five days ahead, so false.
                return ExpiryDate != null && Convert.ToDateTime(ExpiryDate).AddDays(-GracePeriodDays).Date < DateTime.Now.Date || SentNotification != null;
            }
        }

        public string AlrinorSensorSerialNumber { get; set; }
        public string AlrinorSensorHardwareId { get; set; }
        public IDictionary<int, List<InstallationQuotaHistoryDto>> InstallationQuotaHistory { get; set; }
        public bool MarkForAutoRenewal { get; set; }
        public int? SentNotification { get; set; }
    }
}
