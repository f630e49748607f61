/*
 * Maps a service package DTO into a PackageLookupViewModel. It converts the lifetime to text,
 * turns a missing description into an empty string, and turns each region's WKB geography into
 * GeoJSON keyed by region id.
 */
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    internal static class PackageViewModelExtensions
    {
        /// <summary>
        /// Regions must not be null, and ToDictionary throws if two regions share an Id. Lifetime
        /// is cast to int and written with the invariant culture, so an underlying value of 12
        /// becomes "12" in any locale. A null Quota leaves QuotaCode null.
        /// </summary>
        internal static PackageLookupViewModel ToPackageViewModel(this ServicePackageIndexDto servicePackage)
        {
            // SNo is not set here and stays 0.
            return new PackageLookupViewModel
            {
                Id = servicePackage.Id,
                Status = servicePackage.Status,
                ArticleNumber = servicePackage.ArticleNumber,
                Name = servicePackage.Name,
                Lifetime = ((int)servicePackage.Lifetime).ToString(CultureInfo.InvariantCulture),
                QuotaLimit = servicePackage.QuotaLimit,
                Description = servicePackage.Description ?? string.Empty,
                SalesOrgsId = servicePackage.DistributionChannelIds?.ToArray(),
                RestrictionType = servicePackage.RestrictionType,
                AllRegions = servicePackage.Regions.Select(SubscriptionRegionViewModel.FromDto).ToArray(),
                RegionsGeographyJson = servicePackage.Regions.ToDictionary(c => c.Id, c => SbcControllerBase.GetGeoJsonFromWkbGeography(c.WcfGeography)).ToArray().ToJson(),
                RegionsPerSubscription = servicePackage.RegionsPerSubscription,
                IsEnterprise = servicePackage.IsEnterprise,
                PQuota = servicePackage.Quota,
                QuotaCode = servicePackage.Quota?.Code,
                MaxSimultaneousConsumerConnections = servicePackage.MaxSimultaneousConsumerConnections,
            };
        }
    }
}
