using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Contains extension method 
    /// </summary>
    public static class UserGroupSubscriptionDtoExtensions
    {
        #region Methods
        #region Core model Conversion
        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupSubscriptionDto to core model type Model.UserGroupSubscriptionDto.
        /// </summary>
        /// <param name="wcfModel">Model of type WCFInterfaces.UserGroupSubscriptionDto.</param>
        /// <returns>Core model of type Model.UserGroupSubscriptionDto</returns>
        public static BusinessCenter.Core.Model.Dtos.UserGroupSubscriptionDto ToCoreModel(this UserGroupSubscriptionDto wcfModel)
        {
            // Null maps to null, so a null element in a subscription list stays null in the
            // converted list.
            if (wcfModel == null)
            {
                return null;
            }

            // Status is converted through its own ToCoreModel, while StartDate and the ids are
            // copied unchanged.
            return new BusinessCenter.Core.Model.Dtos.UserGroupSubscriptionDto
            {
                GroupSubscriptionId = wcfModel.GroupSubscriptionId,
                Status = wcfModel.Status.ToCoreModel(),
                ServicePackageId = wcfModel.ServicePackageId,
                StartDate = wcfModel.StartDate
            };
        }

        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupSubscriptionDto to core model type Model.UserGroupSubscriptionDto.
        /// </summary>
        /// <param name="wcfModels">Collection of models of type WCFInterfaces.UserGroupSubscriptionDto</param>
        /// <returns>Collection of core models of type Model.UserGroupSubscriptionDto.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.UserGroupSubscriptionDto> ToCoreModel(this System.Collections.Generic.IList<UserGroupSubscriptionDto> wcfModels)
        {
            // A null list gives null, which the group converters pass straight on as their
            // GroupSubscriptions.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select((m) => m.ToCoreModel()).ToList();
        }
        #endregion

        #region Wcf model conversion
        /// <summary>
        /// Converts the model from type Model.UserGroupSubscriptionDto to wcf model type WCFInterfaces.UserGroupSubscriptionDto.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupSubscriptionDto.</param>
        /// <returns>Wcf model of type WCFInterfaces.UserGroupSubscriptionDto</returns>
        public static UserGroupSubscriptionDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.UserGroupSubscriptionDto coreModel)
        {
            // Null in gives null out.
            if (coreModel == null)
            {
                return null;
            }

            // This sets the same four fields as ToCoreModel, so a subscription keeps all of them
            // when converted back and forth.
            return new UserGroupSubscriptionDto
            {
                GroupSubscriptionId = coreModel.GroupSubscriptionId,
                Status = coreModel.Status.ToWcfModel(),
                ServicePackageId = coreModel.ServicePackageId,
                StartDate = coreModel.StartDate
            };
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupSubscriptionDto to wcf model type WCFInterfaces.UserGroupSubscriptionDto.
        /// </summary>
        /// <param name="coreModels">Collection of core models of type Model.UserGroupSubscriptionDto.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupSubscriptionDto</returns>
        public static System.Collections.Generic.IList<UserGroupSubscriptionDto> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.UserGroupSubscriptionDto> coreModels)
        {
            // The group converters rely on a null list coming back as null.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select((m) => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupSubscriptionDto to wcf model type WCFInterfaces.UserGroupSubscriptionDto.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupSubscriptionDto.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupSubscriptionDto</returns>
        public static MultipleResult<UserGroupSubscriptionDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.UserGroupSubscriptionDto> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied unchanged and is not the number of entries.
            var wcf = new MultipleResult<UserGroupSubscriptionDto>();
            wcf.TotalCount = coreModel.TotalCount;
            // A null Entries throws here, because only the result is checked for null.
            wcf.Entries = coreModel.Entries.Select((m) => m.ToWcfModel()).ToArray();
            return wcf;
        }
        #endregion

        #endregion
    }
}
