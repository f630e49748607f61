/*
 * Maps a stored group subscription between its WCF contract form and its core model form. Both
 * directions copy the same nine values field by field into a newly created object, and only Status
 * passes through a conversion of its own. The list and paged-result overloads build on the
 * single-object methods, and null input at any level returns null.
 * GroupSubscriptionOverviewDtoExtensions repeats this nine-value copy inline for the overview
 * type, so a change here also has to be made there.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class GroupSubscriptionExtensions
    {
        public static BusinessCenter.Core.Model.GroupSubscription ToCoreModel(this GroupSubscription wcfModel)
        {
            if (wcfModel == null)
                return null;

            var coreModel = new BusinessCenter.Core.Model.GroupSubscription();
                        coreModel.ServicePackageId = wcfModel.ServicePackageId;
            
                
            // Status needs the status extension because the two sides use separate status types.
            // Every other value is assigned as it stands.
            coreModel.Status = wcfModel.Status.ToCoreModel();
            
                
            coreModel.CreatedDate = wcfModel.CreatedDate;
            
                
            coreModel.StartDate = wcfModel.StartDate;
            
                
            coreModel.GroupSubscriptionId = wcfModel.GroupSubscriptionId;
            
                
            // FirstActivationDate and ActivatedByUserId are copied as they are. Nothing here
            // derives them from Status or from each other.
            coreModel.FirstActivationDate = wcfModel.FirstActivationDate;
            
                
            coreModel.CreatedByUserId = wcfModel.CreatedByUserId;
            
                
            coreModel.ActivatedByUserId = wcfModel.ActivatedByUserId;
            
                
            coreModel.UserGroupId = wcfModel.UserGroupId;
            
            
                        return coreModel;
        }

        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.GroupSubscription> ToCoreModel(this System.Collections.Generic.IList<GroupSubscription> wcfModels)
        {
            if (wcfModels == null)
                return null;
            
            // Each element is mapped separately, so a null element yields a null entry and an
            // empty list yields a new empty list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static GroupSubscription ToWcfModel(this BusinessCenter.Core.Model.GroupSubscription coreModel)
        {
            if (coreModel == null)
                return null;

            var wcfModel = new GroupSubscription();
                        wcfModel.ServicePackageId = coreModel.ServicePackageId;
            
                
            // This is the reverse of the status conversion in ToCoreModel, so a value survives a
            // round trip as long as the status cast keeps it.
            wcfModel.Status = coreModel.Status.ToWcfModel();
            
                
            wcfModel.CreatedDate = coreModel.CreatedDate;
            
                
            wcfModel.StartDate = coreModel.StartDate;
            
                
            wcfModel.GroupSubscriptionId = coreModel.GroupSubscriptionId;
            
                
            wcfModel.FirstActivationDate = coreModel.FirstActivationDate;
            
                
            wcfModel.CreatedByUserId = coreModel.CreatedByUserId;
            
                
            wcfModel.ActivatedByUserId = coreModel.ActivatedByUserId;
            
                
            wcfModel.UserGroupId = coreModel.UserGroupId;
            
            
                        return wcfModel;
        }

        public static System.Collections.Generic.IList<GroupSubscription> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.GroupSubscription> coreModels)
        {
            if (coreModels == null)
                return null;
            
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Entries is turned into an array and TotalCount is copied unchanged. A null result gives
        /// null, but Entries must not be null, or Select throws ArgumentNullException.
        /// </summary>
        public static MultipleResult<GroupSubscription> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.GroupSubscription> coreModel)
        {
            return ((coreModel == null) ? null : new MultipleResult<GroupSubscription>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            });
        }
    }
}
