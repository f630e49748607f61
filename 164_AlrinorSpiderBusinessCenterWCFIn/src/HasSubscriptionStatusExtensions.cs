/*
 * Translates the subscription status between its WCF and core forms with plain casts, plus list
 * overloads that apply the same cast to each element.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class HasSubscriptionStatusExtensions
    {
        /// <summary>
        /// The numeric value is kept, so no per-field mapping exists here.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.HasSubscriptionStatus ToCoreModel(this HasSubscriptionStatus wcfModel)
        {
            // A single value has no null check. The cast carries the value through even if the
            // other side has no named member for it.
            return (Alrinor.Spider.BusinessCenter.Core.Model.HasSubscriptionStatus)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.HasSubscriptionStatus> ToCoreModel(this IList<HasSubscriptionStatus> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Only the list can be null here. Null gives null; otherwise the result is a new list
            // with every element cast, in the same order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static HasSubscriptionStatus ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.HasSubscriptionStatus coreModel)
        {
            return (HasSubscriptionStatus)coreModel;
        }

        public static IList<HasSubscriptionStatus> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.HasSubscriptionStatus> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
