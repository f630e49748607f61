/*
 * Copies installation quota history entries between the WCF contract and the core DTO in both
 * directions. The single-item methods map ten members one to one and convert only QuotaCode
 * through its own mapper. The list overloads and the paged MultipleResult overload reuse them per
 * element and return null for null input.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class InstallationQuotaHistoryDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.InstallationQuotaHistoryDto ToCoreModel(this InstallationQuotaHistoryDto wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // The quota, limit and percent figures are copied, not recomputed, so ConsumedPercent
            // keeps whatever relation to ConsumptionQuota and ConsumptionLimit the source had.
            return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.InstallationQuotaHistoryDto
                       {
                           Id = wcfModel.Id,
                           RemainingQuota = wcfModel.RemainingQuota,
                           ConsumptionQuota = wcfModel.ConsumptionQuota,
                           RegionName = wcfModel.RegionName,
                           RegionId = wcfModel.RegionId,
                           Iso2Code = wcfModel.Iso2Code,
                           ConsumptionLimit = wcfModel.ConsumptionLimit,
                           ConsumedPercent = wcfModel.ConsumedPercent,
                           QuotaCode = wcfModel.QuotaCode?.ToCoreModel(),
                           CreatedDate = wcfModel.CreatedDate
                       };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.InstallationQuotaHistoryDto> ToCoreModel(this IList<InstallationQuotaHistoryDto> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements come back as null entries, because the single-item method returns null
            // for them. ToList builds the new list eagerly.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static InstallationQuotaHistoryDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.InstallationQuotaHistoryDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            return new InstallationQuotaHistoryDto
                       {
                           Id = coreModel.Id,
                           RemainingQuota = coreModel.RemainingQuota,
                           ConsumptionQuota = coreModel.ConsumptionQuota,
                           RegionName = coreModel.RegionName,
                           RegionId = coreModel.RegionId,
                           Iso2Code = coreModel.Iso2Code,
                           ConsumptionLimit = coreModel.ConsumptionLimit,
                           ConsumedPercent = coreModel.ConsumedPercent,
                           QuotaCode = coreModel.QuotaCode?.ToWcfModel(),
                           CreatedDate = coreModel.CreatedDate
                       };
        }

        public static IList<InstallationQuotaHistoryDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.InstallationQuotaHistoryDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Null list gives null; otherwise each element is converted in order into a new list.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<InstallationQuotaHistoryDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.InstallationQuotaHistoryDto> coreModel)
        {
            // TotalCount is carried over unchanged and may exceed the number of entries, for
            // example when one page of a larger set is returned. Entries must be non-null because
            // Select is called on it directly.
            return coreModel == null ? null : new MultipleResult<InstallationQuotaHistoryDto>
                                  {
                                      TotalCount = coreModel.TotalCount,
                                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                                  };
        }
    }
}
