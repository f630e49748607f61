/*
 * Converts menu definitions between the WCF CustomMenuModel contract and the Core CustomMenu model
 * and back, plus lists and paged MultipleResult wrappers of them. Each direction builds a fresh
 * object from the same set of fields. Status and DisplayType pass through their conversion
 * extensions, and the rest are copied directly. The collection converters call the single-item
 * converter for each element and keep element order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenuModel models
    /// </summary>
    public static class CustomMenuModelExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenuModel to Core CustomMenu.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenu ToCoreModel(this CustomMenuModel wcfModel)
        {
            // Null maps to null, so the list and MultipleResult converters do not throw on null
            // elements.
            if (wcfModel == null) return null;

            return new BusinessCenter.Core.Model.CustomMenu()
            {
                Id = wcfModel.Id,
                Label = wcfModel.Label,
                Url = wcfModel.Url,
                Status = wcfModel.Status.ToCoreModel(),
                DisplayType = wcfModel.DisplayType.ToCoreModel(),
                MenuPrivileges = wcfModel.MenuPrivileges,
                IconClass = wcfModel.IconClass,
                SideNavigationDisplayType = wcfModel.SideNavigationDisplayType
            };
        }

        /// <summary>
        /// Converts WCF CustomMenu to Core CustomMenu.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenu> ToCoreModel(this IList<CustomMenuModel> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenu to WCF CustomMenuModel.
        /// </summary>
        public static CustomMenuModel ToWcfModel(this BusinessCenter.Core.Model.CustomMenu coreModel)
        {
            if (coreModel == null) return null;

            // This mirrors the inbound mapping field for field, so a field added to either type
            // must be added to both converters to survive a round trip.
            return new CustomMenuModel()
            {
                Id = coreModel.Id,
                Label = coreModel.Label,
                Url = coreModel.Url,
                Status = coreModel.Status.ToWcfModel(),
                DisplayType = coreModel.DisplayType.ToWcfModel(),
                MenuPrivileges = coreModel.MenuPrivileges,
                IconClass = coreModel.IconClass,
                SideNavigationDisplayType = coreModel.SideNavigationDisplayType
            };
        }

        /// <summary>
        /// Converts Core CustomMenus to WCF CustomMenuModel.
        /// </summary>
        public static IList<CustomMenuModel> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenu> coreModels)
        {
            // For example, a list of two menus with a null between them gives a three-element list
            // with null in the middle.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts Core MultipleResult<CustomMenu> to WCF MultipleResult<CustomMenuModel>.
        /// </summary>
        public static MultipleResult<CustomMenuModel> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.CustomMenu> coreModel)
        {
            // TotalCount is copied from the source rather than taken from Entries.Length, so the
            // two may differ.
            return coreModel == null ? null : new MultipleResult<CustomMenuModel>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
