/*
 * Maps dealers in both directions between the WCF contract type and Core.Model.Dealer, for single
 * objects, lists and MultipleResult pages. Unlike the flat edit DTO, the nested
 * DistributionChannel and SoldToCompanies members go through their own ToCoreModel or ToWcfModel
 * extensions, so a dealer conversion also walks into those members. Null input gives null at each
 * level handled here.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class DealerExtensions
    {
        /// <summary>
        /// global:: starts the name lookup at the root namespace, so the Core type resolves even
        /// though this code sits inside Alrinor.Spider.BusinessCenter.
        /// </summary>
        public static global::Alrinor.Spider.BusinessCenter.Core.Model.Dealer ToCoreModel(this Dealer wcfModel)
        {
            return wcfModel == null
                       ? null
                       : new global::Alrinor.Spider.BusinessCenter.Core.Model.Dealer
                       {
                           // The nested converters are extension methods, so they are called even
                           // when the member is null. Whether null then passes through depends on
                           // that converter; the DistributionChannel one shows such a null check.
                           Id = wcfModel.Id, 
                           Name = wcfModel.Name, 
                           Description = wcfModel.Description, 
                           DistributionChannel = wcfModel.DistributionChannel.ToCoreModel(), 
                           SoldToCompanies = wcfModel.SoldToCompanies.ToCoreModel(), 
                           Mail = wcfModel.Mail, 
                           Hotline = wcfModel.Hotline, 
                           MembersCount = wcfModel.MembersCount, 
                           SubscriptionsCount = wcfModel.SubscriptionsCount
                       };
        }

        /// <summary>
        /// Each element goes through the single-dealer overload, so null elements stay null in the
        /// new List.
        /// </summary>
        public static IList<global::Alrinor.Spider.BusinessCenter.Core.Model.Dealer> ToCoreModel(this IList<Dealer> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Dealer ToWcfModel(this global::Alrinor.Spider.BusinessCenter.Core.Model.Dealer coreModel)
        {
            return coreModel == null
                       ? null
                       : new Dealer
                       {
                           Id = coreModel.Id, 
                           Name = coreModel.Name, 
                           Description = coreModel.Description, 
                           DistributionChannel = coreModel.DistributionChannel.ToWcfModel(), 
                           SoldToCompanies = coreModel.SoldToCompanies.ToWcfModel(), 
                           Mail = coreModel.Mail, 
                           Hotline = coreModel.Hotline, 
                           MembersCount = coreModel.MembersCount, 
                           SubscriptionsCount = coreModel.SubscriptionsCount
                       };
        }

        public static IList<Dealer> ToWcfModel(this IList<global::Alrinor.Spider.BusinessCenter.Core.Model.Dealer> coreModels)
        {
            return coreModels == null
                       ? null
                       : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is copied unchanged, while Entries is rebuilt as an array of converted
        /// dealers. Entries must not be null, or Select throws.
        /// </summary>
        public static MultipleResult<Dealer> ToWcfModel(this global::Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<global::Alrinor.Spider.BusinessCenter.Core.Model.Dealer> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<Dealer>
                       {
                           TotalCount = coreModel.TotalCount, 
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(), 
                       };
        }
    }
}
