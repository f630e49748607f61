/*
 * Translates subscription claim requests between the WCF contract and the core model in both
 * directions. The single-object converters create a new target and copy the subscription id, the
 * delete-old-owner flag and the new owner's user id. The list converters and the core-to-WCF
 * MultipleResult converter map each element through them. Null input at any level returns null, so
 * callers must handle a null result rather than an empty one.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionClaimRequestExtensions
    {
        /// <summary>
        /// Plain field copy with no validation, so the three values reach the core model exactly as
        /// the WCF object held them.
        /// </summary>
        public static BusinessCenter.Core.Model.SubscriptionClaimRequest ToCoreModel(this WCFInterfaces.SubscriptionClaimRequest wcfModel)
        {
            if (wcfModel == null)
                return null;

            BusinessCenter.Core.Model.SubscriptionClaimRequest m = new BusinessCenter.Core.Model.SubscriptionClaimRequest();
            m.SubscriptionId = wcfModel.SubscriptionId;
            m.TryDeleteOldOwner = wcfModel.TryDeleteOldOwner;
            m.NewSubscriptionOwnerUserId = wcfModel.NewSubscriptionOwnerUserId;
            return m;
        }

        /// <summary>
        /// The result has the input's count and order, and null elements stay null.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.SubscriptionClaimRequest> ToCoreModel(this IList<WCFInterfaces.SubscriptionClaimRequest> wcfModels)
        {
            if (wcfModels == null)
                return null;

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Mirror of the inbound conversion. Adding a field to either type needs a line in both
        /// methods, or that field is silently dropped in one direction.
        /// </summary>
        public static WCFInterfaces.SubscriptionClaimRequest ToWcfModel(this BusinessCenter.Core.Model.SubscriptionClaimRequest coreModel)
        {
            if (coreModel == null)
                return null;

            WCFInterfaces.SubscriptionClaimRequest m = new WCFInterfaces.SubscriptionClaimRequest();
            m.SubscriptionId = coreModel.SubscriptionId;
            m.TryDeleteOldOwner = coreModel.TryDeleteOldOwner;
            m.NewSubscriptionOwnerUserId = coreModel.NewSubscriptionOwnerUserId;
            return m;
        }

        public static IList<WCFInterfaces.SubscriptionClaimRequest> ToWcfModel(this IList<BusinessCenter.Core.Model.SubscriptionClaimRequest> coreModels)
        {
            if (coreModels == null)
                return null;

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Entries is enumerated directly, so it must be non-null. TotalCount passes through
        /// unchanged, and Entries becomes an array.
        /// </summary>
        public static MultipleResult<WCFInterfaces.SubscriptionClaimRequest> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SubscriptionClaimRequest> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<WCFInterfaces.SubscriptionClaimRequest>
                             {
                                 TotalCount = coreModel.TotalCount,
                                 Entries =
                                     coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                             };
        }
    }
}
