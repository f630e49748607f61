/*
 * Converts group-subscription edit requests between the WCF contract type and the core model type,
 * in both directions. The edit shape is the add shape with ExistingUserGroupId in place of
 * GroupSubscriptionId. Each single-object method creates a fresh target, sends Status through
 * GroupSubscriptionStatusExtensions and assigns the rest directly. List and paged overloads reuse
 * the single-object methods element by element, and null input at any level returns null.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class GroupSubscriptionEditDtoExtensions
    {
        public static BusinessCenter.Core.Model.Dtos.GroupSubscriptionEditDto ToCoreModel(this GroupSubscriptionEditDto wcfModel)
        {
            if (wcfModel == null)
                return null;

            var coreModel = new BusinessCenter.Core.Model.Dtos.GroupSubscriptionEditDto();
                        // ExistingUserGroupId and UserGroupId are copied separately, with no
                        // comparison between them. An edit that moves a subscription to another
                        // group therefore arrives with both values intact.
                        coreModel.ExistingUserGroupId = wcfModel.ExistingUserGroupId;
            
                
            // Status is not a plain assignment: it is converted to the core status type through
            // its own extension.
            coreModel.Status = wcfModel.Status.ToCoreModel();
            
                
            coreModel.ServicePackageId = wcfModel.ServicePackageId;
            
                
            coreModel.UserGroupId = wcfModel.UserGroupId;
            
                
            coreModel.StartDate = wcfModel.StartDate;
            
                
            coreModel.ActionByUserId = wcfModel.ActionByUserId;
            
            
                        return coreModel;
        }

        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GroupSubscriptionEditDto> ToCoreModel(this System.Collections.Generic.IList<GroupSubscriptionEditDto> wcfModels)
        {
            if (wcfModels == null)
                return null;
            
            // The result has the same length and order as the input. Null elements stay null,
            // because the single-object method returns null for them.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static GroupSubscriptionEditDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.GroupSubscriptionEditDto coreModel)
        {
            if (coreModel == null)
                return null;

            var wcfModel = new GroupSubscriptionEditDto();
                        wcfModel.ExistingUserGroupId = coreModel.ExistingUserGroupId;
            
                
            wcfModel.Status = coreModel.Status.ToWcfModel();
            
                
            wcfModel.ServicePackageId = coreModel.ServicePackageId;
            
                
            wcfModel.UserGroupId = coreModel.UserGroupId;
            
                
            wcfModel.StartDate = coreModel.StartDate;
            
                
            wcfModel.ActionByUserId = coreModel.ActionByUserId;
            
            
                        return wcfModel;
        }

        public static System.Collections.Generic.IList<GroupSubscriptionEditDto> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GroupSubscriptionEditDto> coreModels)
        {
            if (coreModels == null)
                return null;
            
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// A null result gives null, but a null Entries would make Select throw. The entries become
        /// an array, and TotalCount is passed through unchanged rather than taken from the array
        /// length.
        /// </summary>
        public static MultipleResult<GroupSubscriptionEditDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.GroupSubscriptionEditDto> coreModel)
        {
            return ((coreModel == null) ? null : new MultipleResult<GroupSubscriptionEditDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            });
        }
    }
}
