using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Contains extension method 
    /// </summary>
    public static class UserGroupMiniExtensions
    {
        #region Methods

        #region Core model Conversion
        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupMini to core model type Model.UserGroupMiniDto.
        /// </summary>
        /// <param name="wcfModel">Model of type WCFInterfaces.UserGroupMini.</param>
        /// <returns>Core model of type Model.UserGroupMiniDto</returns>
        public static BusinessCenter.Core.Model.Dtos.UserGroupMiniDto ToCoreModel(this UserGroupMini wcfModel)
        {
            // Null maps to null, which is what lets the UserGroupDtoBase dispatcher pass on a mini
            // without checking it.
            if (wcfModel == null)
            {
                return null;
            }

            // MembersCount is carried as a number only, and no member list exists on this summary
            // type.
            return new BusinessCenter.Core.Model.Dtos.UserGroupMiniDto
            {
                DistributionChannelName = wcfModel.DistributionChannelName,
                DealerName = wcfModel.DealerName,
                IsAll = wcfModel.IsAll,
                MembersCount = wcfModel.MembersCount,
                Id = wcfModel.Id,
                Name = wcfModel.Name,
                Description = wcfModel.Description,
                ShowGroupInLiveView = wcfModel.ShowGroupInLiveView,
                DealerId = wcfModel.DealerId,
                DistributionChannelId = wcfModel.DistributionChannelId
            };
        }

        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupMini to core model type Model.UserGroupMiniDto.
        /// </summary>
        /// <param name="wcfModels">Collection of models of type WCFInterfaces.UserGroupMini</param>
        /// <returns>Collection of core models of type Model.UserGroupMiniDto.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.UserGroupMiniDto> ToCoreModel(this System.Collections.Generic.IList<UserGroupMini> wcfModels)
        {
            // A null list gives null, and null elements stay null in the same position.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select((m) => m.ToCoreModel()).ToList();
        }
        #endregion

        #region Wcf model conversion
        /// <summary>
        /// Converts the model from type Model.UserGroupMiniDto to wcf model type WCFInterfaces.UserGroupMini.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupMiniDto.</param>
        /// <returns>Wcf model of type WCFInterfaces.UserGroupMini</returns>
        public static UserGroupMini ToWcfModel(this BusinessCenter.Core.Model.Dtos.UserGroupMiniDto coreModel)
        {
            // Null in gives null out.
            if (coreModel == null)
            {
                return null;
            }

            // The same ten fields are set in both directions, so a summary group keeps all of them
            // when converted back and forth.
            return new UserGroupMini
            {
                DistributionChannelName = coreModel.DistributionChannelName,
                DealerName = coreModel.DealerName,
                IsAll = coreModel.IsAll,
                MembersCount = coreModel.MembersCount,
                Id = coreModel.Id,
                Name = coreModel.Name,
                Description = coreModel.Description,
                ShowGroupInLiveView = coreModel.ShowGroupInLiveView,
                DealerId = coreModel.DealerId,
                DistributionChannelId = coreModel.DistributionChannelId
            };
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupMiniDto to wcf model type WCFInterfaces.UserGroupMini.
        /// </summary>
        /// <param name="coreModels">Collection of core models of type Model.UserGroupMiniDto.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupMini</returns>
        public static System.Collections.Generic.IList<UserGroupMini> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.UserGroupMiniDto> coreModels)
        {
            // Order and count match the input list.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select((m) => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupMiniDto to wcf model type WCFInterfaces.UserGroupMini.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupMiniDto.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupMini</returns>
        public static MultipleResult<UserGroupMini> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.UserGroupMiniDto> coreModel)
        {
            // Only the result is checked for null, not its Entries.
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied as is and can be larger than the number of entries on a page.
            var wcf = new MultipleResult<UserGroupMini>();
            wcf.TotalCount = coreModel.TotalCount;
            // A null Entries throws, and a null entry maps to a null element.
            wcf.Entries = coreModel.Entries.Select((m) => m.ToWcfModel()).ToArray();
            return wcf;
        }
        #endregion

        #endregion
    }
}
