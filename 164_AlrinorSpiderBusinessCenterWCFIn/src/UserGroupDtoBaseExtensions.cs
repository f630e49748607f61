using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Contains extension method 
    /// </summary>
    public static class UserGroupDtoBaseExtensions
    {
        #region Methods

        #region Core model Conversion
        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupDtoBase to core model type Model.UserGroupDtoBase.
        /// </summary>
        /// <param name="wcfModel">Model of type WCFInterfaces.UserGroupDtoBase.</param>
        /// <returns>Core model of type Model.UserGroupDtoBase</returns>
        public static BusinessCenter.Core.Model.Dtos.UserGroupDtoBase ToCoreModel(this UserGroupDtoBase wcfModel)
        {
            // A UserGroupMini is checked before a UserGroupDto, so if one type ever derives from
            // the other, the mini mapping wins for both.
            if (wcfModel is UserGroupMini)
            {
                return ((UserGroupMini)wcfModel).ToCoreModel();
            }
            // A null input fails both type tests and falls through to the final null.
            if (wcfModel is UserGroupDto)
            {
                return ((UserGroupDto)wcfModel).ToCoreModel();
            }

            // Any other subtype of UserGroupDtoBase also maps to null rather than throwing, so a
            // new subtype needs its own branch here.
            return null;
        }

        /// <summary>
        /// Converts the model from type WCFInterfaces.UserGroupDtoBase to core model type Model.UserGroupDtoBase.
        /// </summary>
        /// <param name="wcfModels">Collection of models of type WCFInterfaces.UserGroupDtoBase</param>
        /// <returns>Collection of core models of type Model.UserGroupDtoBase.</returns>
        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserGroupDtoBase> ToCoreModel(this System.Collections.Generic.IList<UserGroupDtoBase> wcfModels)
        {
            // A null list maps to null, not to an empty list, and callers must check for it.
            if (wcfModels == null)
            {
                return null;
            }

            // Entries keep their order, and an entry of an unmapped subtype becomes a null entry,
            // so the count is kept.
            return wcfModels.Select((m) => m.ToCoreModel()).ToList();
        }
        #endregion

        #region Wcf model conversion
        /// <summary>
        /// Converts the model from type Model.UserGroupDtoBase to wcf model type WCFInterfaces.UserGroupDtoBase.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupDtoBase.</param>
        /// <returns>Wcf model of type WCFInterfaces.UserGroupDtoBase</returns>
        public static UserGroupDtoBase ToWcfModel(this BusinessCenter.Core.Model.Dtos.UserGroupDtoBase coreModel)
        {
            // The order of tests decides the mapping if UserGroupMiniDto and UserGroupDto ever
            // share a hierarchy.
            if (coreModel is BusinessCenter.Core.Model.Dtos.UserGroupMiniDto)
            {
                return ((BusinessCenter.Core.Model.Dtos.UserGroupMiniDto)coreModel).ToWcfModel();
            }
            if (coreModel is BusinessCenter.Core.Model.Dtos.UserGroupDto)
            {
                return ((BusinessCenter.Core.Model.Dtos.UserGroupDto)coreModel).ToWcfModel();
            }
            // Null input and unmapped subtypes both give null here.
            return null;
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupDtoBase to wcf model type WCFInterfaces.UserGroupDtoBase.
        /// </summary>
        /// <param name="coreModels">Collection of core models of type Model.UserGroupDtoBase.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupDtoBase</returns>
        public static System.Collections.Generic.IList<UserGroupDtoBase> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserGroupDtoBase> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Order and count are kept, and unmapped entries become nulls in place.
            return coreModels.Select((m) => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts the model from type Model.UserGroupDtoBase to wcf model type WCFInterfaces.UserGroupDtoBase.
        /// </summary>
        /// <param name="coreModel">Core model of type Model.UserGroupDtoBase.</param>
        /// <returns>Collection of wcf models of type WCFInterfaces.UserGroupDtoBase</returns>
        public static MultipleResult<UserGroupDtoBase> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserGroupDtoBase> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied as given and is not recomputed from Entries, so for a paged
            // result it can exceed the number of entries, for example a total of 120 with 20
            // entries.
            var wcf = new MultipleResult<UserGroupDtoBase>();
            wcf.TotalCount = coreModel.TotalCount;
            // Entries is not checked for null, so a null Entries on the core result throws here
            // rather than mapping to null.
            wcf.Entries = coreModel.Entries.Select((m) => m.ToWcfModel()).ToArray();
            return wcf;
        }
        #endregion

        #endregion
    }
}
