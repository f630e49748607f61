/*
 * Converts service-package index DTOs between the contract shape and the core model shape: one
 * object, a list, or a paged result for the contract side. Unlike the edit DTO, this one carries
 * nested Members, Regions and Quota values, which are converted through their own ToCoreModel or
 * ToWcfModel overloads rather than assigned. Status, Lifetime and RestrictionType are converted
 * the same way, and the remaining fields are assigned directly. Each method returns null for null
 * input, and the list and paged methods delegate to the single-object ones.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

    #endregion

    /// <summary>
    /// Both directions must list the same fields in step; a field missing from either method leaves
    /// it at its default after conversion.
    /// </summary>
    public static class ServicePackageIndexDtoExtensions
    {
        /// <summary>
        /// Creates a new core index DTO. Null handling for Members, Regions and Quota is decided by
        /// the overloads called for them; the list overloads in these files return null for a null
        /// list.
        /// </summary>
        public static CoreModel.Dtos.ServicePackageIndexDto ToCoreModel(this ServicePackageIndexDto wcfModel)
        {
            return wcfModel != null
                ? new CoreModel.Dtos.ServicePackageIndexDto
                    {
                        Id = wcfModel.Id,
                        Members = wcfModel.Members.ToCoreModel(),
                        Regions = wcfModel.Regions.ToCoreModel(),
                        Quota = wcfModel.Quota.ToCoreModel(),
                        Status = wcfModel.Status.ToCoreModel(),
                        Name = wcfModel.Name,
                        ArticleNumber = wcfModel.ArticleNumber,
                        Lifetime = wcfModel.Lifetime.ToCoreModel(),
                        Description = wcfModel.Description,
                        Pricing = wcfModel.Pricing,
                        Picture = wcfModel.Picture,
                        AutoSubscription = wcfModel.AutoSubscription,
                        QuotaOverRun = wcfModel.QuotaOverRun,
                        QuotaLimit = wcfModel.QuotaLimit,
                        RegionsPerSubscription = wcfModel.RegionsPerSubscription,
                        EnableQuotaAggregation = wcfModel.EnableQuotaAggregation,
                        EnableSmartRoverConnection = wcfModel.EnableSmartRoverConnection,
                        IsEnterprise = wcfModel.IsEnterprise,
                        RestrictionType = wcfModel.RestrictionType.ToCoreModel(),
                        DistributionChannelIds = wcfModel.DistributionChannelIds,
                        MaxConsumers = wcfModel.MaxConsumers,
                        MaxSimultaneousConsumerConnections = wcfModel.MaxSimultaneousConsumerConnections
                    }
                : null;
        }


        /// <summary>
        /// Produces a new List by converting each element in order; a null list returns null, and
        /// null entries stay null in place, so three inputs always give three outputs.
        /// </summary>
        public static IList<CoreModel.Dtos.ServicePackageIndexDto> ToCoreModel(this IList<ServicePackageIndexDto> wcfModels)
        {
            return wcfModels != null ? wcfModels.Select(m => m.ToCoreModel()).ToList() : null;
        }


        /// <summary>
        /// Contract-side counterpart of ToCoreModel, converting the same nested values and enums in
        /// the opposite direction and assigning the rest unchanged.
        /// </summary>
        public static ServicePackageIndexDto ToWcfModel(this CoreModel.Dtos.ServicePackageIndexDto coreModel)
        {
            return coreModel != null
                ? new ServicePackageIndexDto
                    {
                        Id = coreModel.Id,
                        Members = coreModel.Members.ToWcfModel(),
                        Regions = coreModel.Regions.ToWcfModel(),
                        Quota = coreModel.Quota.ToWcfModel(),
                        Status = coreModel.Status.ToWcfModel(),
                        Name = coreModel.Name,
                        ArticleNumber = coreModel.ArticleNumber,
                        Lifetime = coreModel.Lifetime.ToWcfModel(),
                        Description = coreModel.Description,
                        Pricing = coreModel.Pricing,
                        Picture = coreModel.Picture,
                        AutoSubscription = coreModel.AutoSubscription,
                        QuotaOverRun = coreModel.QuotaOverRun,
                        QuotaLimit = coreModel.QuotaLimit,
                        RegionsPerSubscription = coreModel.RegionsPerSubscription,
                        EnableQuotaAggregation = coreModel.EnableQuotaAggregation,
                        EnableSmartRoverConnection = coreModel.EnableSmartRoverConnection,
                        IsEnterprise = coreModel.IsEnterprise,
                        RestrictionType = coreModel.RestrictionType.ToWcfModel(),
                        DistributionChannelIds = coreModel.DistributionChannelIds,
                        MaxConsumers = coreModel.MaxConsumers,
                        MaxSimultaneousConsumerConnections = coreModel.MaxSimultaneousConsumerConnections
                    }
                : null;
        }


        /// <summary>
        /// Keeps order and length: an empty list gives an empty list and a null list gives null.
        /// </summary>
        public static IList<ServicePackageIndexDto> ToWcfModel(this IList<CoreModel.Dtos.ServicePackageIndexDto> coreModels)
        {
            return coreModels != null ? coreModels.Select(m => m.ToWcfModel()).ToList() : null;
        }


        /// <summary>
        /// Builds the contract paged result: TotalCount is carried over as is and each entry is
        /// converted into an array in source order, so 3 entries with TotalCount 40 yield a
        /// 3-element array with TotalCount 40.
        /// </summary>
        public static MultipleResult<ServicePackageIndexDto> ToWcfModel(this CoreModel.MultipleResult<CoreModel.Dtos.ServicePackageIndexDto> coreModel)
        {
            return coreModel != null
                ? new MultipleResult<ServicePackageIndexDto>
                    {
                        TotalCount = coreModel.TotalCount,
                        Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                    }
                : null;
        }
    }
}
