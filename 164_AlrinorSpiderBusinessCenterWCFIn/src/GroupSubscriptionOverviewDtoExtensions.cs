/*
 * Maps the group-subscription overview record between its WCF and core forms. The overview adds
 * six display values, such as names and an article number, on top of the nine GroupSubscription
 * values. Each single-object method fills the overview's own six values first. It then casts the
 * same object to GroupSubscription and assigns the nine inherited values through that cast, with
 * Status converted by its extension and the rest copied. This inherited part repeats
 * GroupSubscriptionExtensions inline instead of calling it, so a field added there has to be added
 * here as well. List and paged overloads apply the single-object methods per element, and null
 * input returns null.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class GroupSubscriptionOverviewDtoExtensions
    {
        /// <summary>
        /// Null in gives null out. Otherwise the result is a new core overview built in two passes
        /// on one object.
        /// </summary>
        public static BusinessCenter.Core.Model.Dtos.GroupSubscriptionOverviewDto ToCoreModel(this GroupSubscriptionOverviewDto wcfModel)
        {
            if (wcfModel == null)
                return null;

            // The object created here is also the target of the later GroupSubscription casts, so
            // all fifteen values end up on this one instance.
            var coreModel = new BusinessCenter.Core.Model.Dtos.GroupSubscriptionOverviewDto();
                        // The first pass copies the six overview-only display values, all assigned
                        // directly with no conversion.
                        coreModel.ArticleNumber = wcfModel.ArticleNumber;
            
                
            coreModel.ServicePackageName = wcfModel.ServicePackageName;
            
                
            // CreatedByUser is copied separately from the inherited CreatedByUserId further down,
            // and nothing checks that the two agree.
            coreModel.CreatedByUser = wcfModel.CreatedByUser;
            
                
            coreModel.DistributionChannelName = wcfModel.DistributionChannelName;
            
                
            coreModel.DealerName = wcfModel.DealerName;
            
                
            // UserGroupName is the last overview-only value. The assignments after it go through
            // casts to GroupSubscription on both sides and set the inherited members.
            coreModel.UserGroupName = wcfModel.UserGroupName;
            
                
                        ((BusinessCenter.Core.Model.GroupSubscription)coreModel).ServicePackageId = ((GroupSubscription)wcfModel).ServicePackageId;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).Status = ((GroupSubscription)wcfModel).Status.ToCoreModel();
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).CreatedDate = ((GroupSubscription)wcfModel).CreatedDate;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).StartDate = ((GroupSubscription)wcfModel).StartDate;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).GroupSubscriptionId = ((GroupSubscription)wcfModel).GroupSubscriptionId;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).FirstActivationDate = ((GroupSubscription)wcfModel).FirstActivationDate;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).CreatedByUserId = ((GroupSubscription)wcfModel).CreatedByUserId;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).ActivatedByUserId = ((GroupSubscription)wcfModel).ActivatedByUserId;
            
                
            ((BusinessCenter.Core.Model.GroupSubscription)coreModel).UserGroupId = ((GroupSubscription)wcfModel).UserGroupId;
            
            
                        // By this point the six display values and the nine inherited values,
                        // including the converted Status, are all set.
                        return coreModel;
        }

        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GroupSubscriptionOverviewDto> ToCoreModel(this System.Collections.Generic.IList<GroupSubscriptionOverviewDto> wcfModels)
        {
            if (wcfModels == null)
                return null;
            
            // Each element is mapped separately: null elements stay null, and an empty list gives
            // an empty list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// This is the mirror of ToCoreModel. The overview values are copied first, then the
        /// inherited GroupSubscription values through casts, with Status converted to the WCF
        /// status type.
        /// </summary>
        public static GroupSubscriptionOverviewDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.GroupSubscriptionOverviewDto coreModel)
        {
            if (coreModel == null)
                return null;

            // Both passes that follow write into this one WCF instance, so the returned overview
            // carries all fifteen values.
            var wcfModel = new GroupSubscriptionOverviewDto();
                        wcfModel.ArticleNumber = coreModel.ArticleNumber;
            
                
            wcfModel.ServicePackageName = coreModel.ServicePackageName;
            
                
            wcfModel.CreatedByUser = coreModel.CreatedByUser;
            
                
            wcfModel.DistributionChannelName = coreModel.DistributionChannelName;
            
                
            wcfModel.DealerName = coreModel.DealerName;
            
                
            // The assignments after this line reach the inherited GroupSubscription members
            // through casts on both sides.
            wcfModel.UserGroupName = coreModel.UserGroupName;
            
                
                        ((GroupSubscription)wcfModel).ServicePackageId = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).ServicePackageId;
            
                
            ((GroupSubscription)wcfModel).Status = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).Status.ToWcfModel();
            
                
            ((GroupSubscription)wcfModel).CreatedDate = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).CreatedDate;
            
                
            ((GroupSubscription)wcfModel).StartDate = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).StartDate;
            
                
            ((GroupSubscription)wcfModel).GroupSubscriptionId = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).GroupSubscriptionId;
            
                
            ((GroupSubscription)wcfModel).FirstActivationDate = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).FirstActivationDate;
            
                
            ((GroupSubscription)wcfModel).CreatedByUserId = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).CreatedByUserId;
            
                
            ((GroupSubscription)wcfModel).ActivatedByUserId = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).ActivatedByUserId;
            
                
            ((GroupSubscription)wcfModel).UserGroupId = ((BusinessCenter.Core.Model.GroupSubscription)coreModel).UserGroupId;
            
            
                        return wcfModel;
        }

        public static System.Collections.Generic.IList<GroupSubscriptionOverviewDto> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GroupSubscriptionOverviewDto> coreModels)
        {
            if (coreModels == null)
                return null;
            
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// A null result gives null. Entries is used without a null check, so a null Entries makes
        /// Select throw. TotalCount is copied rather than recounted.
        /// </summary>
        public static MultipleResult<GroupSubscriptionOverviewDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.GroupSubscriptionOverviewDto> coreModel)
        {
            return ((coreModel == null) ? null : new MultipleResult<GroupSubscriptionOverviewDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            });
        }
    }
}
