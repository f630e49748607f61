using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Contains extension method 
    /// </summary>
    public static class UserGroupDtoExtensions
    {
        #region Methods

        #region Core model Conversion
        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupDto to core model type Model.UserGroupDto.
        /// </summary>
        /// <param name="wcfModel">Model of type WCFInterfaces.UserGroupDto.</param>
        /// <returns>Core model of type Model.UserGroupDto</returns>
        public static BusinessCenter.Core.Model.Dtos.UserGroupDto ToCoreModel(this UserGroupDto wcfModel)
        {
            // Null maps to null, so nested conversions can be chained without checks.
            if (wcfModel == null)
            {
                return null;
            }

            // Members is assigned as the same reference on both sides, with no per-member
            // conversion, so the two models share that object.
            return new BusinessCenter.Core.Model.Dtos.UserGroupDto
            {
                Members = wcfModel.Members,
                GroupSubscriptions = wcfModel.GroupSubscriptions.ToCoreModel(),
                Id = wcfModel.Id,
                Name = wcfModel.Name,
                Description = wcfModel.Description,
                ShowGroupInLiveView = wcfModel.ShowGroupInLiveView,
                DealerId = wcfModel.DealerId,
                DistributionChannelId = wcfModel.DistributionChannelId
            };
        }

        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupDto to core model type Model.UserGroupDto.
        /// </summary>
        /// <param name="wcfModels">Collection of models of type WCFInterfaces.UserGroupDto</param>
        /// <returns>Collection of core models of type Model.UserGroupDto.</returns>
        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserGroupDto> ToCoreModel(this System.Collections.Generic.IList<UserGroupDto> wcfModels)
        {
            // A null list gives null, while an empty list gives a new empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // Each element goes through the single-item mapping, so null elements stay null in the
            // same position.
            return wcfModels.Select((m) => m.ToCoreModel()).ToList();
        }
        #endregion

        #region Wcf model conversion
        /// <summary>
        /// Converts the model from type Model.UserGroupDto to wcf model type WCFInterfaces.UserGroupDto.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupDto.</param>
        /// <returns>Wcf model of type WCFInterfaces.UserGroupDto</returns>
        public static UserGroupDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.UserGroupDto coreModel)
        {
            // Null in gives null out, for use in the list and paged mappers below.
            if (coreModel == null)
            {
                return null;
            }

            // GroupSubscriptions goes through its own mapper, which turns a null list into null,
            // while Members is passed through unchanged.
            return new UserGroupDto
            {
                Members = coreModel.Members,
                GroupSubscriptions = coreModel.GroupSubscriptions.ToWcfModel(),
                Id = coreModel.Id,
                Name = coreModel.Name,
                Description = coreModel.Description,
                ShowGroupInLiveView = coreModel.ShowGroupInLiveView,
                DealerId = coreModel.DealerId,
                DistributionChannelId = coreModel.DistributionChannelId
            };
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupDto to wcf model type WCFInterfaces.UserGroupDto.
        /// </summary>
        /// <param name="coreModels">Collection of core models of type Model.UserGroupDto.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupDto</returns>
        public static System.Collections.Generic.IList<UserGroupDto> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserGroupDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // The result is a new list, and changing it does not change the core list.
            return coreModels.Select((m) => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupDto to wcf model type WCFInterfaces.UserGroupDto.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupDto.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupDto</returns>
        public static MultipleResult<UserGroupDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserGroupDto> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is taken from the core result as is, and is not the length of Entries.
            var wcf = new MultipleResult<UserGroupDto>();
            wcf.TotalCount = coreModel.TotalCount;
            // A null Entries on the core result throws here, since only the result itself is
            // checked for null.
            wcf.Entries = coreModel.Entries.Select((m) => m.ToWcfModel()).ToArray();
            return wcf;
        }
        #endregion

        #endregion
    }
}
