using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenuPrivilegesEnum models
    /// </summary>
    public static class CustomMenuPrivilegesEnumExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenuPrivilegesEnum to Core CustomMenuPrivilegesEnum.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenuPrivilegesEnum ToCoreModel(this CustomMenuPrivilegesEnum wcfModel)
        {
            // This cast maps by underlying value, not by name. For combined flag values, every bit
            // must mean the same on both sides.
            return (BusinessCenter.Core.Model.CustomMenuPrivilegesEnum)wcfModel;
        }

        /// <summary>
        /// Converts WCF CustomMenuPrivilegesEnums to Core CustomMenuPrivilegesEnums.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenuPrivilegesEnum> ToCoreModel(this IList<CustomMenuPrivilegesEnum> wcfModels)
        {
            // A null list gives null, not an empty list.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenuPrivilegesEnum to WCF CustomMenuPrivilegesEnum.
        /// </summary>
        public static CustomMenuPrivilegesEnum ToWcfModel(this BusinessCenter.Core.Model.CustomMenuPrivilegesEnum coreModel)
        {
            // This cast maps by underlying value, so member numbers must match the core
            // definition.
            return (CustomMenuPrivilegesEnum) coreModel;
        }

        /// <summary>
        /// Converts Core CustomMenuPrivilegesEnums to WCF CustomMenuPrivilegesEnums.
        /// </summary>
        public static IList<CustomMenuPrivilegesEnum> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenuPrivilegesEnum> coreModels)
        {
            // A null list gives null, not an empty list.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
