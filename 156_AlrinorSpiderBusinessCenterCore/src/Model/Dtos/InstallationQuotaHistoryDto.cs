/*
 * Flattens an installation quota history entity into display values: remaining and used quota, the
 * limit at period start, region fields and a used percentage.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using System;

    public class InstallationQuotaHistoryDto
    {
        public InstallationQuotaHistoryDto()
        {
        }

        /// <summary>
        /// Map the <see cref="InstallationQuotaHistory"/> entity to the <see cref="InstallationQuotaHistoryDto"/> model
        /// </summary>
        /// <param name="installationQuotaHistory"><see cref="InstallationQuotaHistory"/> entity</param>
        public InstallationQuotaHistoryDto(InstallationQuotaHistory installationQuotaHistory, QuotaCode? quotaCode)
        {
            // The entity and its Order are dereferenced without null checks, so both must be set;
            // Region may be null.
            Id = installationQuotaHistory.Id;
            RemainingQuota = installationQuotaHistory.RemainingQuota;
            // Used quota is the period-start count minus what remains, for example 200 - 50 = 150.
            // It is 0 when either count is missing.
            ConsumptionQuota = installationQuotaHistory.Order.QuotaCountModel != null && installationQuotaHistory.RemainingQuota != null
                                 ? installationQuotaHistory.Order.QuotaCountModel.CountAtPeriodStart - (long)installationQuotaHistory.RemainingQuota
                                 : 0;
            ConsumptionLimit = installationQuotaHistory.Order.QuotaCountModel?.CountAtPeriodStart ?? 0;
            // With no region, RegionId keeps its current value, the default 0.
            RegionId = installationQuotaHistory.Region?.Id ?? RegionId;
            RegionName = installationQuotaHistory.Region?.Name ?? string.Empty;
            Iso2Code = installationQuotaHistory.Region?.Iso2Code?.ToLower() ?? string.Empty;
            QuotaCode = quotaCode;
            // Example: limit 200 and remaining 50 give (200 - 50) / 200 * 100 = 75. A zero limit,
            // or a remaining count above the limit, gives 0. A null remaining count is read as 0
            // and gives 100.
            ConsumedPercent = ConsumptionLimit != 0 && !(RemainingQuota > ConsumptionLimit) ? ((float)(ConsumptionLimit - RemainingQuota.GetValueOrDefault()) / (float)ConsumptionLimit) * 100 : 0;
        }

        public int Id { get; set; }
        public long? RemainingQuota { get; set; }
        public long ConsumptionQuota { get; set; }
        public string RegionName { get; set; }
        public int RegionId { get; set; }
        public string Iso2Code { get; set; }
        public long ConsumptionLimit { get; set; }
        public float ConsumedPercent { get; set; }
        public QuotaCode? QuotaCode { get; set; }
        /// <summary>
        /// Not set by the mapping constructor.
        /// </summary>
        public DateTime CreatedDate { get; set; }
    }
}
