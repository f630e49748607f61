/*
 * Converts service-package edit DTOs between the service-contract shape and the core model shape,
 * in both directions. It handles a single object, a list, and, towards the contract side only, a
 * paged result that carries a total count. Every method holds no state and turns a null argument
 * into null, so conversions can be chained without guarding first. Plain fields are assigned as
 * they stand, while quota code, status, lifetime and restriction type go through their own
 * ToCoreModel or ToWcfModel overloads. The list and paged forms call the single-object methods, so
 * a field added there reaches every collection form.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

    #endregion

    /// <summary>
    /// The field lists in ToCoreModel and ToWcfModel mirror each other, so a field added to only
    /// one direction is silently dropped on a round trip.
    /// </summary>
    public static class ServicePackageEditDtoExtensions
    {
        /// <summary>
        /// Builds a new core DTO field by field from the contract DTO. Products, RegionsIds,
        /// Pricing and DistributionChannelIds are assigned without any conversion, so their types
        /// must be identical on both sides for this to compile.
        /// </summary>
        public static CoreModel.Dtos.ServicePackageEditDto ToCoreModel(this ServicePackageEditDto wcfModel)
        {
            return wcfModel != null
                ? new CoreModel.Dtos.ServicePackageEditDto
                    {
                        Id = wcfModel.Id,
                        Products = wcfModel.Products,
                        RegionsIds = wcfModel.RegionsIds,
                        QuotaCode = wcfModel.QuotaCode.ToCoreModel(),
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
        /// Maps each element through the single-object overload into a new List that keeps order
        /// and length; a null list gives null and an empty list gives an empty list. A null element
        /// becomes a null entry at the same position, e.g. [a, null, b] becomes [a', null, b'].
        /// </summary>
        public static IList<CoreModel.Dtos.ServicePackageEditDto> ToCoreModel(this IList<ServicePackageEditDto> wcfModels)
        {
            return wcfModels != null ? wcfModels.Select(m => m.ToCoreModel()).ToList() : null;
        }


        /// <summary>
        /// Reverse of ToCoreModel with the same field list, building the contract DTO from the core
        /// one, with null in giving null out.
        /// </summary>
        public static ServicePackageEditDto ToWcfModel(this CoreModel.Dtos.ServicePackageEditDto coreModel)
        {
            return coreModel != null
                ? new ServicePackageEditDto
                    {
                        Id = coreModel.Id,
                        Products = coreModel.Products,
                        RegionsIds = coreModel.RegionsIds,
                        QuotaCode = coreModel.QuotaCode.ToWcfModel(),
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
        /// Same element-by-element mapping as the list ToCoreModel but towards the contract side,
        /// so order and length are kept and null elements stay null.
        /// </summary>
        public static IList<ServicePackageEditDto> ToWcfModel(this IList<CoreModel.Dtos.ServicePackageEditDto> coreModels)
        {
            return coreModels != null ? coreModels.Select(m => m.ToWcfModel()).ToList() : null;
        }


        /// <summary>
        /// TotalCount is passed on unchanged and Entries are converted one by one into an array in
        /// source order. The two are independent, e.g. a result with TotalCount 250 and 20 entries
        /// becomes one with TotalCount 250 and a 20-element array.
        /// </summary>
        public static MultipleResult<ServicePackageEditDto> ToWcfModel(this CoreModel.MultipleResult<CoreModel.Dtos.ServicePackageEditDto> coreModel)
        {
            return coreModel != null
                ? new MultipleResult<ServicePackageEditDto>
                    {
                        TotalCount = coreModel.TotalCount,
                        Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                    }
                : null;
        }
    }
}
