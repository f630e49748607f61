/*
 * Translates subscription claim results between the WCF contract and the core model. Each
 * single-object converter builds a new result and converts ResultCode through the enum casts in
 * SubscriptionClaimResultCodeExtensions. It copies the conflicting subscription id and the
 * old-owner-deleted flag unchanged. The list and MultipleResult forms map element by element and
 * return null for null input at each level.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionClaimResultExtensions
    {
        public static BusinessCenter.Core.Model.SubscriptionClaimResult ToCoreModel(this WCFInterfaces.SubscriptionClaimResult wcfModel)
        {
            if (wcfModel == null)
                return null;

            BusinessCenter.Core.Model.SubscriptionClaimResult m = new BusinessCenter.Core.Model.SubscriptionClaimResult();
            // Goes through the enum cast, so the numeric code carries over even if it names no
            // member of the core enum.
            m.ResultCode = wcfModel.ResultCode.ToCoreModel();
            m.ConflictingSubscriptionId = wcfModel.ConflictingSubscriptionId;
            m.OldOwnerWasDeleted = wcfModel.OldOwnerWasDeleted;
            return m;
        }

        public static IList<BusinessCenter.Core.Model.SubscriptionClaimResult> ToCoreModel(this IList<WCFInterfaces.SubscriptionClaimResult> wcfModels)
        {
            if (wcfModels == null)
                return null;

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Sets the same three fields as the inbound conversion. The code is cast back with the
        /// matching enum converter.
        /// </summary>
        public static WCFInterfaces.SubscriptionClaimResult ToWcfModel(this BusinessCenter.Core.Model.SubscriptionClaimResult coreModel)
        {
            if (coreModel == null)
                return null;

            WCFInterfaces.SubscriptionClaimResult m = new WCFInterfaces.SubscriptionClaimResult();
            m.ResultCode = coreModel.ResultCode.ToWcfModel();
            m.ConflictingSubscriptionId = coreModel.ConflictingSubscriptionId;
            m.OldOwnerWasDeleted = coreModel.OldOwnerWasDeleted;
            return m;
        }

        public static IList<WCFInterfaces.SubscriptionClaimResult> ToWcfModel(this IList<BusinessCenter.Core.Model.SubscriptionClaimResult> coreModels)
        {
            // A null list gives null, and null elements stay null in the output.
            if (coreModels == null)
                return null;

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Entries is enumerated without a null check and must be set. TotalCount is copied, not
        /// taken from the number of Entries.
        /// </summary>
        public static MultipleResult<WCFInterfaces.SubscriptionClaimResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SubscriptionClaimResult> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<WCFInterfaces.SubscriptionClaimResult>
                             {
                                 TotalCount = coreModel.TotalCount,
                                 Entries =
                                     coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                             };
        }

    }
}
