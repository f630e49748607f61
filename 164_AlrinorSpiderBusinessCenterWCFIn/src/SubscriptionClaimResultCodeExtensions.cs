/*
 * Converts subscription claim result codes between the WCF and core enum types by casting, for
 * single values and lists. The claim result converters use the single-value forms for their
 * ResultCode field.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionClaimResultCodeExtensions
    {

        public static BusinessCenter.Core.Model.SubscriptionClaimResultCode ToCoreModel(this WCFInterfaces.SubscriptionClaimResultCode wcfModel)
        {
            // The cast matches by underlying value, so both enums must keep the same number for
            // each member. A number with no defined member is passed on as it is.
            return (BusinessCenter.Core.Model.SubscriptionClaimResultCode)wcfModel;
        }

        public static IList<BusinessCenter.Core.Model.SubscriptionClaimResultCode> ToCoreModel(this IList<WCFInterfaces.SubscriptionClaimResultCode> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static WCFInterfaces.SubscriptionClaimResultCode ToWcfModel(this BusinessCenter.Core.Model.SubscriptionClaimResultCode coreModel)
        {
            return (WCFInterfaces.SubscriptionClaimResultCode)coreModel;
        }

        public static IList<WCFInterfaces.SubscriptionClaimResultCode> ToWcfModel(this IList<BusinessCenter.Core.Model.SubscriptionClaimResultCode> coreModels)
        {
            // Returns null for a null list; otherwise it returns a new list in the same order.
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
