namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Core.Model;

    /// <summary>
    /// Extension class for service package create WCF model object
    /// </summary>
    public static class ServicePackageCreateDtoExtensions
    {
        /// <summary>
        /// Converts the WCF model object to a core model object.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The service package create.</returns>
        public static BusinessCenter.Core.Model.Dtos.ServicePackageCreateDto ToCoreModel(this ServicePackageCreateDto wcfModel)
        {
            // A null request maps to null, so the nested conversions below only ever see a
            // non-null object.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.Dtos.ServicePackageCreateDto();
            // Products, RegionsIds, DistributionChannelIds, Pricing and Picture are assigned by
            // reference as they stand, so both models may share the same collection or object.
            coreModel.Products = wcfModel.Products;
            coreModel.RegionsIds = wcfModel.RegionsIds;
            // QuotaCode, Status, Lifetime and RestrictionType go through their own converters
            // because their types differ between the two models.
            coreModel.QuotaCode = wcfModel.QuotaCode.ToCoreModel();
            coreModel.Status = wcfModel.Status.ToCoreModel();
            coreModel.Name = wcfModel.Name;
            coreModel.ArticleNumber = wcfModel.ArticleNumber;
            coreModel.Lifetime = wcfModel.Lifetime.ToCoreModel();
            coreModel.Description = wcfModel.Description;
            coreModel.Pricing = wcfModel.Pricing;
            coreModel.Picture = wcfModel.Picture;
            coreModel.AutoSubscription = wcfModel.AutoSubscription;
            // The quota and consumer limits are copied as they are. No range or consistency check
            // between them happens in this method.
            coreModel.QuotaOverRun = wcfModel.QuotaOverRun;
            coreModel.QuotaLimit = wcfModel.QuotaLimit;
            coreModel.RegionsPerSubscription = wcfModel.RegionsPerSubscription;
            coreModel.EnableQuotaAggregation = wcfModel.EnableQuotaAggregation;
            coreModel.EnableSmartRoverConnection = wcfModel.EnableSmartRoverConnection;
            coreModel.IsEnterprise = wcfModel.IsEnterprise;
            coreModel.RestrictionType = wcfModel.RestrictionType.ToCoreModel();
            coreModel.DistributionChannelIds = wcfModel.DistributionChannelIds;
            coreModel.MaxConsumers = wcfModel.MaxConsumers;
            coreModel.MaxSimultaneousConsumerConnections = wcfModel.MaxSimultaneousConsumerConnections;
            
            return coreModel;
        }
        
        /// <summary>
        /// Converts a list of WCF model objects to a list of core objects.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The service package create collection.</returns>
        public static IList<BusinessCenter.Core.Model.Dtos.ServicePackageCreateDto> ToCoreModel(this IList<WCFInterfaces.ServicePackageCreateDto> wcfModels)
        {
            // A null list stays null, and null elements are kept as null entries.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The service package create.</returns>
        public static WCFInterfaces.ServicePackageCreateDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.ServicePackageCreateDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // This mirrors ToCoreModel field for field. A field added on one side must be added on
            // both, or it is dropped in that direction.
            var wcfModel = new WCFInterfaces.ServicePackageCreateDto();
            // These reference values are shared with the core model rather than copied.
            wcfModel.Products = coreModel.Products;
            wcfModel.RegionsIds = coreModel.RegionsIds;
            wcfModel.QuotaCode = coreModel.QuotaCode.ToWcfModel();
            wcfModel.Status = coreModel.Status.ToWcfModel();
            wcfModel.Name = coreModel.Name;
            wcfModel.ArticleNumber = coreModel.ArticleNumber;
            wcfModel.Lifetime = coreModel.Lifetime.ToWcfModel();
            wcfModel.Description = coreModel.Description;
            wcfModel.Pricing = coreModel.Pricing;
            wcfModel.Picture = coreModel.Picture;
            wcfModel.AutoSubscription = coreModel.AutoSubscription;
            wcfModel.QuotaOverRun = coreModel.QuotaOverRun;
            wcfModel.QuotaLimit = coreModel.QuotaLimit;
            wcfModel.RegionsPerSubscription = coreModel.RegionsPerSubscription;
            wcfModel.EnableQuotaAggregation = coreModel.EnableQuotaAggregation;
            wcfModel.EnableSmartRoverConnection = coreModel.EnableSmartRoverConnection;
            wcfModel.IsEnterprise = coreModel.IsEnterprise;
            wcfModel.RestrictionType = coreModel.RestrictionType.ToWcfModel();
            wcfModel.DistributionChannelIds = coreModel.DistributionChannelIds;
            wcfModel.MaxConsumers = coreModel.MaxConsumers;
            wcfModel.MaxSimultaneousConsumerConnections = coreModel.MaxSimultaneousConsumerConnections;

            return wcfModel;
        }

        /// <summary>
        /// Converts a list of core model objects to a list of WCF model objects.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The service package create.</returns>
        public static IList<WCFInterfaces.ServicePackageCreateDto> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.ServicePackageCreateDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // The output has the same count and order as the input.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts a MultipleResult core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The multipleResult core model.</param>
        /// <returns>The multipleResult service package create.</returns>
        public static MultipleResult<WCFInterfaces.ServicePackageCreateDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.ServicePackageCreateDto> coreModel)
        {
            // A null Entries on a non-null wrapper makes Select throw. TotalCount passes through
            // unchanged.
            return coreModel != null ? new MultipleResult<WCFInterfaces.ServicePackageCreateDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() } : null;
        }
    }
}
