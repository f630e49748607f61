/*
 * Maps a subscription DTO and its service package into the subscription view model in one
 * extension call. It pairs each package region with whether the subscription selected it. It
 * groups installation quota history by region and adds an aggregate entry under key 0. It then
 * copies the remaining fields, deriving the renewal date and scaling the article consumption limit
 * for one quota code. package must be non-null, because its regions and limits are read directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public static class SubscriptionViewUserModelExtensions
    {
        public static SubscriptionViewUserModel ToSubscriptionViewUserModel(
            this SubscriptionViewDto subscriptionviewDto, ServicePackageIndexDto package, IStringLocalizer lang = null)
        {
            // Deferred LINQ: each pair is built only when AllRegions is enumerated, and is true
            // when RegionsIds contains the region id. A null RegionsIds marks every region as
            // unselected.
            var regionsInDropdown =
                package.Regions.Select((x) =>
                    new Tuple<bool, Region>((subscriptionviewDto.RegionsIds != null) && subscriptionviewDto.RegionsIds.Contains(x.Id), x));
            //Adding general consumption limit to the subscription
            Dictionary<int, List<InstallationQuotaHistoryDto>> InstallationQuotaHistoryDetails = new Dictionary<int, List<InstallationQuotaHistoryDto>>() { };
            // With null or no history rows the dictionary stays empty and gets no aggregate entry.
            if (subscriptionviewDto.InstallationQuotaHistoryDetails != null && subscriptionviewDto.InstallationQuotaHistoryDetails.Count > 0)
            {
                // One list per RegionId, each sorted by RegionName. For example, rows for regions
                // 5, 7, 5 give key 5 with two rows and key 7 with one.
                InstallationQuotaHistoryDetails = subscriptionviewDto.InstallationQuotaHistoryDetails.GroupBy(x => x.RegionId).ToDictionary(x => x.Key, y => y.OrderBy(z => z.RegionName).ToList());
                // Key 0 holds the subscription-wide totals, so no history row may carry RegionId
                // 0, or Add throws ArgumentException. For example, rows with quota 10 and 20 and
                // remaining 4 and 15 give one entry with quota 30 and remaining 19.
                InstallationQuotaHistoryDetails.Add(0, new List<InstallationQuotaHistoryDto>
                    {
                        new InstallationQuotaHistoryDto
                        {
                            ConsumptionLimit = subscriptionviewDto.ConsumptionLimit,
                            ConsumptionQuota = subscriptionviewDto.InstallationQuotaHistoryDetails.Sum(x => x.ConsumptionQuota),
                            RemainingQuota = subscriptionviewDto.InstallationQuotaHistoryDetails.Sum(x => x.RemainingQuota),
                            QuotaCode = subscriptionviewDto.QuotaCode
                        }
                    });
            }

            // RenewalDate is ExpiryDate moved back by GracePeriodDays, e.g. expiry on day 30 with
            // 5 grace days gives day 25, and it is null when ExpiryDate is null. For
            // QuotaCode.TimeIntervalAggr, ArticleConsumptionLimit is QuotaLimit times 3600, so 2
            // becomes 7200; for other codes it is copied. A null RegionsIds becomes an empty
            // array.
            var subscriptionViewUser = new SubscriptionViewUserModel
            {
                SubscriptionId = subscriptionviewDto.SubscriptionId,
                ServicePackageId = subscriptionviewDto.ServicePackageId,
                PackageName = package.Name,
                UserId = subscriptionviewDto.UserId,
                RenewalDate =
                subscriptionviewDto.ExpiryDate?.AddDays(-(subscriptionviewDto.GracePeriodDays)),
                Status = subscriptionviewDto.Status,
                Remaining = subscriptionviewDto.Remaining,
                StartDate = subscriptionviewDto.StartDate,
                CreatedDate = subscriptionviewDto.CreatedDate,
                FirstActivationDate = subscriptionviewDto.FirstActivationDate,
                ExpiryDate = subscriptionviewDto.ExpiryDate,
                CreatedByUser = Convert.ToString(subscriptionviewDto.CreatedByUser),
                GroupName = subscriptionviewDto.UserGroupName,
                UserGroupId = subscriptionviewDto.UserGroupId,
                GracePeriodDays = subscriptionviewDto.GracePeriodDays,
                IsCancelled = subscriptionviewDto.IsCancelled,
                IsTrial = subscriptionviewDto.IsTrial,
                DealerName = subscriptionviewDto.DealerName,
                ArticleConsumptionLimit = subscriptionviewDto.QuotaCode == QuotaCode.TimeIntervalAggr ? package.QuotaLimit * 3600 : package.QuotaLimit,
                SubscriptionConsumptionLimit = subscriptionviewDto.ConsumptionLimit,
                ArticleNumber = package.ArticleNumber,
                Lifetime = (int)package.Lifetime,
                AllRegions = regionsInDropdown,
                RegionsIds = subscriptionviewDto.RegionsIds ?? new int[] { },
                RestrictionType = package.RestrictionType,
                RegionsPerSubscription = package.RegionsPerSubscription,
                DistributionChannelName = subscriptionviewDto.DistributionChannelName,
                SentNotification = subscriptionviewDto.SentNotification,
                MarkForAutoRenewal = subscriptionviewDto.MarkForAutoRenewal,
                IsEnterprise = subscriptionviewDto.IsEnterprise,
                QuotaCode = subscriptionviewDto.QuotaCode,
                IsXposExceeded = subscriptionviewDto.IsXposExceeded,
                AlrinorSensorSerialNumber = subscriptionviewDto.AlrinorSensorSerialNumber,
                AlrinorSensorHardwareId = subscriptionviewDto.AlrinorSensorHardwareId,
                InstallationQuotaHistory = InstallationQuotaHistoryDetails

            };

            return subscriptionViewUser;
        }
    }
}
