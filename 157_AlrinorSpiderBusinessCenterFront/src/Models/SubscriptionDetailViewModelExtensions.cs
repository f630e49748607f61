/*
 * Converts subscription data between service DTOs and the detail view model the frontend edits.
 * ToSubscriptionDetailViewModel builds the view model from a SubscriptionViewDto and its service
 * package, writing dates as yyyy-MM-dd strings and the status as an int. ToCreateModel and
 * ToSubscriptionEditModel turn that view model back into DTOs, parsing the strings with
 * Convert.ToDateTime and casting the int back to SubscriptionStatus. The date strings and status
 * int must survive that round trip unchanged, or an edit saves different values.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models;

public static class SubscriptionDetailViewModelExtensions
{
    /// <summary>
    /// Builds the create DTO. Unlike the edit path, it copies SubscriptionId and takes ExpiryDate
    /// as entered, with no grace period added. A null ExpiryDate string becomes DateTime.MinValue
    /// through Convert.ToDateTime.
    /// </summary>
    public static SubscriptionCreateDto ToCreateModel(this SubscriptionDetailViewModel subscriptionDetailViewModel)
    {
        return new SubscriptionCreateDto
        {
            SubscriptionId = subscriptionDetailViewModel.SubscriptionId,
            ServicePackageId = subscriptionDetailViewModel.PackageId,
            UserId = subscriptionDetailViewModel.UserId,
            Status = (SubscriptionStatus)subscriptionDetailViewModel.Status,
            ExpiryDate = Convert.ToDateTime(subscriptionDetailViewModel.ExpiryDate),
            RegionsIds = subscriptionDetailViewModel.AssignedRegionIds,
        };
    }

    /// <summary>
    /// Builds the edit DTO without a SubscriptionId. Expiry is derived, not copied: it is
    /// RenewalDate plus GracePeriodDays. With GracePeriodDays of 14 the expiry is fourteen days
    /// after the renewal date, and with 0 it equals the renewal date.
    /// </summary>
    public static SubscriptionEditDto ToSubscriptionEditModel(this SubscriptionDetailViewModel subscriptionDetailViewModel)
    {
        return new SubscriptionEditDto
        {
            ServicePackageId = subscriptionDetailViewModel.PackageId,
            UserId = subscriptionDetailViewModel.UserId,
            Status = (SubscriptionStatus)subscriptionDetailViewModel.Status,
            StartDate = Convert.ToDateTime(subscriptionDetailViewModel.StartDate),
            ExpiryDate = Convert.ToDateTime(subscriptionDetailViewModel.RenewalDate).AddDays(subscriptionDetailViewModel.GracePeriodDays),
            RegionsIds = subscriptionDetailViewModel.AssignedRegionIds,
        };
    }

    public static SubscriptionDetailViewModel ToSubscriptionDetailViewModel(
        this SubscriptionViewDto subscriptionviewDto,
        ServicePackageIndexDto package, IStringLocalizer lang = null)
    {
        // Pairs every package region with whether the subscription has it assigned. The query is
        // deferred, so RegionsIds is checked each time AllRegions is enumerated, not here.
        var allCountries = package.Regions.Select(x =>
            Tuple.Create(subscriptionviewDto.RegionsIds.Contains(x.Id),
                SubscriptionRegionViewModel.FromDto(x)));

        var historyDetail = new Dictionary<int, List<InstallationQuotaHistoryDto>>();
        // Without history rows the dictionary stays empty rather than null, and no totals entry is
        // added.
        if (subscriptionviewDto.InstallationQuotaHistoryDetails != null && subscriptionviewDto.InstallationQuotaHistoryDetails.Count > 0)
        {
            // Groups the rows per region, and sorts each region's list oldest first by
            // CreatedDate.
            historyDetail = subscriptionviewDto.InstallationQuotaHistoryDetails
                .GroupBy(x => x.RegionId)
                .ToDictionary(x => x.Key, y => y.OrderBy(z => z.CreatedDate).ToList());
            // Key 0 holds a summary row across all regions. For example, rows with quotas 10 and
            // 20 and remaining 4 and 6 give ConsumptionQuota 30 and RemainingQuota 10, plus the
            // subscription's own limit and quota code. Dictionary.Add throws ArgumentException if
            // a history row already has RegionId 0.
            historyDetail.Add(0, new List<InstallationQuotaHistoryDto>
             {
                new InstallationQuotaHistoryDto
                {
                    ConsumptionLimit = subscriptionviewDto.ConsumptionLimit,
                    ConsumptionQuota = subscriptionviewDto.InstallationQuotaHistoryDetails.Sum(x => x.ConsumptionQuota),
                    RemainingQuota = subscriptionviewDto.InstallationQuotaHistoryDetails.Sum(x => x.RemainingQuota),
                    QuotaCode = subscriptionviewDto.QuotaCode,
                }
             });                                    
        }

        // StartDate falls back to today's local date only for an Active subscription with no
        // stored start. Otherwise it stays null, which Convert.ToDateTime in the edit path turns
        // into DateTime.MinValue.
        return new SubscriptionDetailViewModel
        {
            SubscriptionId = subscriptionviewDto.SubscriptionId,
            PackageId = subscriptionviewDto.ServicePackageId,
            UserId = subscriptionviewDto.UserId,
            Status = (int)subscriptionviewDto.Status,
            StartDate = subscriptionviewDto.StartDate.HasValue
                ? subscriptionviewDto.StartDate.Value.ToString("yyyy-MM-dd")
                : subscriptionviewDto.Status == SubscriptionStatus.Active
                ? DateTime.Now.ToString("yyyy-MM-dd")
                : null,
            CreationDate = subscriptionviewDto.CreatedDate?.ToString("yyyy-MM-dd"),
            FirstActivationDate = subscriptionviewDto.FirstActivationDate?.ToString("yyyy-MM-dd"),
            ExpiryDate = subscriptionviewDto.ExpiryDate?.ToString("yyyy-MM-dd"),
            CreatedByUser = Convert.ToString(subscriptionviewDto.CreatedByUser),
            GroupName = subscriptionviewDto.UserGroupName,
            UserGroupId = subscriptionviewDto.UserGroupId,
            GracePeriodDays = subscriptionviewDto.GracePeriodDays,
            Remaining = subscriptionviewDto.Remaining,
            IsCancelled = subscriptionviewDto.IsCancelled,
            IsTrial = subscriptionviewDto.IsTrial,
            DealerName = subscriptionviewDto.DealerName,
            ConsumptionLimit = subscriptionviewDto.ConsumptionLimit,
            AllRegions = allCountries,
            AssignedRegionIds = subscriptionviewDto.RegionsIds,
            RestrictionType = package.RestrictionType,
            RegionsPerSubscription = package.RegionsPerSubscription,
            SentNotification = subscriptionviewDto.SentNotification,
            MarkForAutoRenewal = subscriptionviewDto.MarkForAutoRenewal,
            ExpectedArticleNumber = subscriptionviewDto.ExpectedArticleNumber,
            ExpectedUserName = subscriptionviewDto.ExpectedUserName,
            ExpectedSalesOrgName = subscriptionviewDto.ExpectedSalesOrgName,
            ExpectedRenewalDate = subscriptionviewDto.ExpectedRenewalDate,
            IsEnterprise = subscriptionviewDto.IsEnterprise,
            QuotaCode = subscriptionviewDto.QuotaCode,
            IsXposExceeded = subscriptionviewDto.IsXposExceeded,
            AlrinorSensorHardwareId = subscriptionviewDto.AlrinorSensorHardwareId,
            AlrinorSensorSerialNumber = subscriptionviewDto.AlrinorSensorSerialNumber,
            InstallationQuotaHistory = historyDetail
        };
    }
}
