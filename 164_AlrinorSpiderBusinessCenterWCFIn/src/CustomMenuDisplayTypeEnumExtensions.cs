using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenuDisplayTypeEnum models
    /// </summary>
    public static class CustomMenuDisplayTypeEnumExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenuDisplayTypeEnum to Core CustomMenuDisplayTypeEnum.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenuDisplayTypeEnum ToCoreModel(this CustomMenuDisplayTypeEnum wcfModel)
        {
            // This cast maps by underlying value, not by member name. Reordering or renumbering
            // members on either side silently changes the meaning.
            return (BusinessCenter.Core.Model.CustomMenuDisplayTypeEnum)wcfModel;
        }

        /// <summary>
        /// Converts WCF CustomMenuDisplayTypeEnums to Core CustomMenuDisplayTypeEnums.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenuDisplayTypeEnum> ToCoreModel(this IList<CustomMenuDisplayTypeEnum> wcfModels)
        {
            // A null list gives null, not an empty list. Element order is kept.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenuDisplayTypeEnum to WCF CustomMenuDisplayTypeEnum.
        /// </summary>
        public static CustomMenuDisplayTypeEnum ToWcfModel(this BusinessCenter.Core.Model.CustomMenuDisplayTypeEnum coreModel)
        {
            // This cast maps by underlying value, so values must stay aligned with the core
            // definition.
            return (CustomMenuDisplayTypeEnum) coreModel;
        }

        /// <summary>
        /// Converts Core CustomMenuDisplayTypeEnums to WCF CustomMenuDisplayTypeEnums.
        /// </summary>
        public static IList<CustomMenuDisplayTypeEnum> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenuDisplayTypeEnum> coreModels)
        {
            // A null list gives null, not an empty list.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
