using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Contains extension method 
    /// </summary>
    public static class UserGroupMemberExtensions
    {
        #region Methods

        #region Core model Conversion
        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupMember to core model type Model.UserGroupMember.
        /// </summary>
        /// <param name="wcfModel">Model of type WCFInterfaces.UserGroupMember.</param>
        /// <returns>Core model of type Model.UserGroupMember</returns>
        public static BusinessCenter.Core.Model.UserGroupMember ToCoreModel(this UserGroupMember wcfModel)
        {
            // Null in gives null out.
            if (wcfModel == null)
            {
                return null;
            }

            // Status is converted through its own ToCoreModel, and the rest are plain copies that
            // keep the same field set as ToWcfModel.
            return new BusinessCenter.Core.Model.UserGroupMember
            {
                Id = wcfModel.Id,
                UserName = wcfModel.UserName,
                FirstName = wcfModel.FirstName,
                LastName = wcfModel.LastName,
                Status = wcfModel.Status.ToCoreModel(),
                Company = wcfModel.Company
            };
        }

        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupMember to core model type Model.UserGroupMember.
        /// </summary>
        /// <param name="wcfModels">Collection of models of type WCFInterfaces.UserGroupMember</param>
        /// <returns>Collection of core models of type Model.UserGroupMember.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.UserGroupMember> ToCoreModel(this System.Collections.Generic.IList<UserGroupMember> wcfModels)
        {
            // A null list returns null, and null elements inside the list stay null in place.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select((m) => m.ToCoreModel()).ToList();
        }
        #endregion

        #region Wcf model conversion
        /// <summary>
        /// Converts the model from type Model.UserGroupMember to wcf model type WCFInterfaces.UserGroupMember.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupMember.</param>
        /// <returns>Wcf model of type WCFInterfaces.UserGroupMember</returns>
        public static UserGroupMember ToWcfModel(this BusinessCenter.Core.Model.UserGroupMember coreModel)
        {
            // Null in gives null out, so the list mapper can pass null elements through.
            if (coreModel == null)
            {
                return null;
            }

            // This sets the same six fields as ToCoreModel, so a member keeps all of them when
            // converted back and forth.
            return new UserGroupMember
            {
                Id = coreModel.Id,
                UserName = coreModel.UserName,
                FirstName = coreModel.FirstName,
                LastName = coreModel.LastName,
                Status = coreModel.Status.ToWcfModel(),
                Company = coreModel.Company
            };
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupMember to wcf model type WCFInterfaces.UserGroupMember.
        /// </summary>
        /// <param name="coreModels">Collection of core models of type Model.UserGroupMember.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupMember</returns>
        public static System.Collections.Generic.IList<UserGroupMember> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.UserGroupMember> coreModels)
        {
            // The result keeps the input order and length.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select((m) => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupMember to wcf model type WCFInterfaces.UserGroupMember.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupMember.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupMember</returns>
        public static MultipleResult<UserGroupMember> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.UserGroupMember> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied and not derived from Entries, so for example 500 with 50
            // entries is valid for a page.
            var wcf = new MultipleResult<UserGroupMember>();
            wcf.TotalCount = coreModel.TotalCount;
            // A null Entries throws, because only the result is checked for null.
            wcf.Entries = coreModel.Entries.Select((m) => m.ToWcfModel()).ToArray();
            return wcf;
        }
        #endregion

        #endregion
    }
}
