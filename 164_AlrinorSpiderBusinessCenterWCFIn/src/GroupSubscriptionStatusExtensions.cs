/*
 * Converts the group-subscription status between the WCF type and the core type by direct casts.
 * Every other mapper in this group uses these casts for its Status value.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class GroupSubscriptionStatusExtensions
    {
        public static BusinessCenter.Core.Model.GroupSubscriptionStatus ToCoreModel(this GroupSubscriptionStatus wcfModel)
        {
            // This cast has no null check and no name matching. The result depends only on the
            // conversion between the two types.
            return (BusinessCenter.Core.Model.GroupSubscriptionStatus) wcfModel;
        }

        /// <summary>
        /// The list is null-guarded, but elements are cast one by one with no further checks.
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.GroupSubscriptionStatus> ToCoreModel(this System.Collections.Generic.IList<GroupSubscriptionStatus> wcfModels)
        {
            if (wcfModels == null)
                return null;
            
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static GroupSubscriptionStatus ToWcfModel(this BusinessCenter.Core.Model.GroupSubscriptionStatus coreModel)
        {
            return (GroupSubscriptionStatus) coreModel;
        }

        public static System.Collections.Generic.IList<GroupSubscriptionStatus> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.GroupSubscriptionStatus> coreModels)
        {
            if (coreModels == null)
                return null;
            
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
