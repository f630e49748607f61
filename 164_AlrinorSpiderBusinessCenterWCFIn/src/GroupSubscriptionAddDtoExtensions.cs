/*
 * Converts group-subscription creation requests between the WCF contract type and the core model
 * type, in both directions. Each single-object method builds a new target and copies six values.
 * Status goes through GroupSubscriptionStatusExtensions, and the other five values are assigned
 * unchanged. The list and paged-result overloads call the single-object methods once per element,
 * so every path returns null for null input instead of throwing.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class GroupSubscriptionAddDtoExtensions
    {
        /// <summary>
        /// The result is always a new core object and never the input itself. The WCF argument is
        /// only read.
        /// </summary>
        public static BusinessCenter.Core.Model.Dtos.GroupSubscriptionAddDto ToCoreModel(this GroupSubscriptionAddDto wcfModel)
        {
            if (wcfModel == null)
                return null;

            var coreModel = new BusinessCenter.Core.Model.Dtos.GroupSubscriptionAddDto();
                        coreModel.GroupSubscriptionId = wcfModel.GroupSubscriptionId;
            
                
            // Status is the only value that needs its own conversion, because it goes between two
            // separate status types. The other values are assigned directly.
            coreModel.Status = wcfModel.Status.ToCoreModel();
            
                
            coreModel.ServicePackageId = wcfModel.ServicePackageId;
            
                
            coreModel.UserGroupId = wcfModel.UserGroupId;
            
                
            coreModel.StartDate = wcfModel.StartDate;
            
                
            coreModel.ActionByUserId = wcfModel.ActionByUserId;
            
            
                        return coreModel;
        }

        /// <summary>
        /// An empty input list gives a new empty list. A null element gives a null entry, because
        /// the single-object overload returns null for it.
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GroupSubscriptionAddDto> ToCoreModel(this System.Collections.Generic.IList<GroupSubscriptionAddDto> wcfModels)
        {
            if (wcfModels == null)
                return null;
            
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static GroupSubscriptionAddDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.GroupSubscriptionAddDto coreModel)
        {
            if (coreModel == null)
                return null;

            var wcfModel = new GroupSubscriptionAddDto();
                        wcfModel.GroupSubscriptionId = coreModel.GroupSubscriptionId;
            
                
            wcfModel.Status = coreModel.Status.ToWcfModel();
            
                
            wcfModel.ServicePackageId = coreModel.ServicePackageId;
            
                
            wcfModel.UserGroupId = coreModel.UserGroupId;
            
                
            wcfModel.StartDate = coreModel.StartDate;
            
                
            wcfModel.ActionByUserId = coreModel.ActionByUserId;
            
            
                        return wcfModel;
        }

        public static System.Collections.Generic.IList<GroupSubscriptionAddDto> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.GroupSubscriptionAddDto> coreModels)
        {
            if (coreModels == null)
                return null;
            
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Only TotalCount and Entries are carried across. A null result gives null, but Entries is
        /// not checked, so Select throws ArgumentNullException if it is null. TotalCount is copied,
        /// not recounted: 250 with 50 entries stays 250.
        /// </summary>
        public static MultipleResult<GroupSubscriptionAddDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.GroupSubscriptionAddDto> coreModel)
        {
            return ((coreModel == null) ? null : new MultipleResult<GroupSubscriptionAddDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            });
        }
    }
}
