/*
 * Maps menu-entry records between the WCF contract types and the Core model types in both
 * directions, field by field. The single-item converters build a new object and return null for
 * null input. The list and MultipleResult converters call them once per element, so a null element
 * becomes a null entry at the same position. Status and DisplayType go through their own
 * conversion extensions, and the other fields are copied as they are.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenuInfo models
    /// </summary>
    public static class CustomMenuInfoExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenuInfo to Core CustomMenuInfo.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenuInfo ToCoreModel(this CustomMenuInfo wcfModel)
        {
            // A null input gives null rather than an empty object, so callers must check the
            // result.
            if (wcfModel == null) return null;

            // Status and DisplayType use their ToCoreModel extensions, which for the enums in this
            // namespace cast by underlying value: a value of 3 stays 3 even if the target enum has
            // no member for it.
            return new BusinessCenter.Core.Model.CustomMenuInfo()
            {
                Label = wcfModel.Label,
                Url = wcfModel.Url,
                Id = wcfModel.Id,
                SortId = wcfModel.SortId,
                Status = wcfModel.Status.ToCoreModel(),
                DisplayType = wcfModel.DisplayType.ToCoreModel(),
                MenuPrivileges = wcfModel.MenuPrivileges,
                IconClass = wcfModel.IconClass,
                SideNavigationDisplayType = wcfModel.SideNavigationDisplayType
            };
        }

        /// <summary>
        /// Converts WCF CustomMenuInfos to Core CustomMenuInfos.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenuInfo> ToCoreModel(this IList<CustomMenuInfo> wcfModels)
        {
            // A null list gives null and an empty list gives a new empty list; element order is
            // kept.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenuInfo to WCF CustomMenuInfo.
        /// </summary>
        public static CustomMenuInfo ToWcfModel(this BusinessCenter.Core.Model.CustomMenuInfo coreModel)
        {
            if (coreModel == null) return null;

            return new CustomMenuInfo()
            {
                Label = coreModel.Label,
                Url = coreModel.Url,
                Id = coreModel.Id,
                SortId = coreModel.SortId,
                Status = coreModel.Status.ToWcfModel(),
                DisplayType = coreModel.DisplayType.ToWcfModel(),
                MenuPrivileges = coreModel.MenuPrivileges,
                IconClass = coreModel.IconClass,
                SideNavigationDisplayType = coreModel.SideNavigationDisplayType
            };
        }

        /// <summary>
        /// Converts Core CustomMenuInfos to WCF CustomMenuInfos.
        /// </summary>
        public static IList<CustomMenuInfo> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenuInfo> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts Core MultipleResult<CustomMenuInfo> to WCF MultipleResult<CustomMenuInfo>.
        /// </summary>
        public static MultipleResult<CustomMenuInfo> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.CustomMenuInfo> coreModel)
        {
            // Entries is enumerated without a null check, so a result whose Entries is null
            // throws. TotalCount is copied as is, not counted from the entries.
            return coreModel == null ? null : new MultipleResult<CustomMenuInfo>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
