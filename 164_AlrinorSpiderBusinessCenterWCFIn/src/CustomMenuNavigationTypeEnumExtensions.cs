using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenuNavigationTypeEnum models
    /// </summary>
    public static class CustomMenuNavigationTypeEnumExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenuNavigationTypeEnum to Core CustomMenuNavigationTypeEnum.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenuNavigationTypeEnum ToCoreModel(this CustomMenuNavigationTypeEnum wcfModel)
        {
            // This cast maps by underlying value, not by member name. A value the target lacks is
            // carried over unchecked.
            return (BusinessCenter.Core.Model.CustomMenuNavigationTypeEnum)wcfModel;
        }

        /// <summary>
        /// Converts WCF CustomMenuNavigationTypeEnums to Core CustomMenuNavigationTypeEnums.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenuNavigationTypeEnum> ToCoreModel(this IList<CustomMenuNavigationTypeEnum> wcfModels)
        {
            // A null list gives null, not an empty list. Element order is kept.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenuNavigationTypeEnum to WCF CustomMenuNavigationTypeEnum.
        /// </summary>
        public static CustomMenuNavigationTypeEnum ToWcfModel(this BusinessCenter.Core.Model.CustomMenuNavigationTypeEnum coreModel)
        {
            // This cast maps by underlying value, so the numbering must stay the same in both
            // definitions.
            return (CustomMenuNavigationTypeEnum) coreModel;
        }

        /// <summary>
        /// Converts Core CustomMenuNavigationTypeEnums to WCF CustomMenuNavigationTypeEnums.
        /// </summary>
        public static IList<CustomMenuNavigationTypeEnum> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenuNavigationTypeEnum> coreModels)
        {
            // A null list gives null, not an empty list.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
