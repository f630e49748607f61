using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Contains extension method 
    /// </summary>
    public static class UserGroupExtensions
    {
        #region Methods

        #region Core model Conversion
        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroup to core model type Model.UserGroup.
        /// </summary>
        /// <param name="wcfModel">Model of type WCFInterfaces.UserGroup.</param>
        /// <returns>Core model of type Model.UserGroup</returns>
        public static BusinessCenter.Core.Model.UserGroup ToCoreModel(this UserGroup wcfModel)
        {
            // Null maps to null, like every converter in this set.
            if (wcfModel == null)
            {
                return null;
            }

            // Members, the channel id and IsAll go into the stored fields that the core model
            // derives them from; DealerName comes from the Dealer that DealerId names.
            return new BusinessCenter.Core.Model.UserGroup
            {
                Id = wcfModel.Id,
                Name = wcfModel.Name,
                Description = wcfModel.Description,
                ShowGroupInLiveView = wcfModel.ShowGroupInLiveView,
                UserMembers = (wcfModel.Members ?? new int[0])
                    .Select(id => new BusinessCenter.Core.Model.UsersXUserGroups { UserId = id, UserGroupId = wcfModel.Id }).ToList(),
                GroupSubscriptions = wcfModel.GroupSubscriptions.ToCoreModel(),
                DealerId = wcfModel.DealerId,
                DistributionChannelIdBacking = wcfModel.DistributionChannelId,
                DistributionChannelName = wcfModel.DistributionChannelName,
                Status = wcfModel.IsAll ? BusinessCenter.Core.Model.UserGroupStatus.Everyone : BusinessCenter.Core.Model.UserGroupStatus.Normal
            };
        }

        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroup to core model type Model.UserGroup.
        /// </summary>
        /// <param name="wcfModels">Collection of models of type WCFInterfaces.UserGroup</param>
        /// <returns>Collection of core models of type Model.UserGroup.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.UserGroup> ToCoreModel(this System.Collections.Generic.IList<UserGroup> wcfModels)
        {
            // A null list maps to null instead of an empty list.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select((m) => m.ToCoreModel()).ToList();
        }
        #endregion

        #region Wcf model conversion
        /// <summary>
        /// Converts the model from type Model.UserGroup to wcf model type WCFInterfaces.UserGroup.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroup.</param>
        /// <returns>Wcf model of type WCFInterfaces.UserGroup</returns>
        public static UserGroup ToWcfModel(this BusinessCenter.Core.Model.UserGroup coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // ToCoreModel carries these fields back, except DealerName, which the core takes from
            // its Dealer.
            return new UserGroup
            {
                Id = coreModel.Id,
                Name = coreModel.Name,
                Description = coreModel.Description,
                ShowGroupInLiveView = coreModel.ShowGroupInLiveView,
                Members = coreModel.Members,
                GroupSubscriptions = coreModel.GroupSubscriptions.ToWcfModel(),
                DealerId = coreModel.DealerId,
                DistributionChannelId = coreModel.DistributionChannelId,
                DistributionChannelName = coreModel.DistributionChannelName,
                DealerName = coreModel.DealerName,
                IsAll = coreModel.IsAll
            };
        }

        /// <summary>
        /// Converts the model from type Model.UserGroup to wcf model type WCFInterfaces.UserGroup.
        /// </summary>
        /// <param name="coreModels">Collection of core models of type Model.UserGroup.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroup</returns>
        public static System.Collections.Generic.IList<UserGroup> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.UserGroup> coreModels)
        {
            // Null stays null, and an empty list gives a new empty list.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select((m) => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts the model from type Model.UserGroup to wcf model type WCFInterfaces.UserGroup.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroup.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroup</returns>
        public static MultipleResult<UserGroup> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.UserGroup> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied unchanged, so it keeps describing the full set even when
            // Entries holds only one page.
            var wcf = new MultipleResult<UserGroup>();
            wcf.TotalCount = coreModel.TotalCount;
            // Only the result object is checked for null, so a null Entries throws here.
            wcf.Entries = coreModel.Entries.Select((m) => m.ToWcfModel()).ToArray();
            return wcf;
        }
        #endregion

        #endregion
    }
}
