/*
 * Converts distribution channels in both directions between the WCF contract type and
 * Core.Model.DistributionChannel, for single objects, lists and MultipleResult pages. Each
 * single-object converter returns null for null. Otherwise it copies eight members directly and
 * sends Company through its own converter, so converting a channel also converts its company. The
 * list and page overloads reuse the single-object converter for each element.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class DistributionChannelExtensions
     {
        /// <summary>
        /// ServicePackageIds is assigned with no conversion step, so both sides must declare it
        /// with compatible types for this initializer to compile.
        /// </summary>
        public static BusinessCenter.Core.Model.DistributionChannel ToCoreModel(this DistributionChannel wcfModel)
	    {
	        // Company.ToCoreModel is an extension call, so it runs even when Company is null, and
	        // that converter decides what a null company becomes.
	        return wcfModel == null
                       ? null
                       : new BusinessCenter.Core.Model.DistributionChannel
                             {
                                     Id = wcfModel.Id,
                                     Name = wcfModel.Name,
                                     Description = wcfModel.Description,
                                     Mail = wcfModel.Mail,
                                     Hotline = wcfModel.Hotline,
                                     Company = wcfModel.Company.ToCoreModel(),
                                     MembersCount = wcfModel.MembersCount,
                                     SubscriptionsCount = wcfModel.SubscriptionsCount,
                                     ServicePackageIds = wcfModel.ServicePackageIds,
                             };
	    }

        /// <summary>
        /// Null gives null, and an empty input gives an empty List.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.DistributionChannel> ToCoreModel(this IList<DistributionChannel> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Inverse of ToCoreModel with the same nine members. MembersCount and SubscriptionsCount
        /// are carried over as stored, not recounted.
        /// </summary>
        public static DistributionChannel ToWcfModel(this BusinessCenter.Core.Model.DistributionChannel coreModel)
	    {
	        return coreModel == null
                       ? null
                       : new DistributionChannel
                             {
                                     Id = coreModel.Id,
                                     Name = coreModel.Name,
                                     Description = coreModel.Description,
                                     Mail = coreModel.Mail,
                                     Hotline = coreModel.Hotline,
                                     Company = coreModel.Company.ToWcfModel(),
                                     MembersCount = coreModel.MembersCount,
                                     SubscriptionsCount = coreModel.SubscriptionsCount,
                                     ServicePackageIds = coreModel.ServicePackageIds,
                             };
	    }

        public static IList<DistributionChannel> ToWcfModel(this IList<BusinessCenter.Core.Model.DistributionChannel> coreModels)
        {
            return coreModels == null
                       ? null
                       : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is copied rather than taken from the Entries length. Entries must be non-null
        /// for Select to run.
        /// </summary>
        public static MultipleResult<DistributionChannel> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.DistributionChannel> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<DistributionChannel>
                           {
                               TotalCount = coreModel.TotalCount,
                               Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                           };
        }
    }
}
