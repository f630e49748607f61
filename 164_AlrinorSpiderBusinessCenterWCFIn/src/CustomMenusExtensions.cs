using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenus models
    /// </summary>
    public static class CustomMenusExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenus to Core CustomMenus.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenus ToCoreModel(this CustomMenus wcfModel)
        {
            // A null input gives null, so null list elements survive the conversion.
            if (wcfModel == null) return null;

            // A null CustomMenuList becomes null through the list overload. TotalCount is copied,
            // not taken from the list length.
            return new BusinessCenter.Core.Model.CustomMenus()
            {
                CustomMenuList = wcfModel.CustomMenuList.ToCoreModel(),
                TotalCount = wcfModel.TotalCount
            };
        }

        /// <summary>
        /// Converts WCF CustomMenuss to Core CustomMenuss.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenus> ToCoreModel(this IList<CustomMenus> wcfModels)
        {
            // A null list gives null. Null elements stay null in the result.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenus to WCF CustomMenus.
        /// </summary>
        public static CustomMenus ToWcfModel(this BusinessCenter.Core.Model.CustomMenus coreModel)
        {
            // A null input gives null, so null list elements survive the conversion.
            if (coreModel == null) return null;

            // A null CustomMenuList stays null. Each entry is converted with the CustomMenu
            // mapping.
            return new CustomMenus()
            {
                CustomMenuList = coreModel.CustomMenuList.ToWcfModel(),
                TotalCount = coreModel.TotalCount
            };
        }

        /// <summary>
        /// Converts Core CustomMenuss to WCF CustomMenuss.
        /// </summary>
        public static IList<CustomMenus> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenus> coreModels)
        {
            // A null list gives null. Null elements stay null in the result.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts Core MultipleResult<CustomMenus> to WCF MultipleResult<CustomMenus>.
        /// </summary>
        public static MultipleResult<CustomMenus> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.CustomMenus> coreModel)
        {
            // Only a null result is guarded. The entries become an array in the same order.
            return coreModel == null ? null : new MultipleResult<CustomMenus>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
