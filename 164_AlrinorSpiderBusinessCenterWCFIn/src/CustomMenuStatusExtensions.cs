using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CustomMenuStatus models
    /// </summary>
    public static class CustomMenuStatusExtensions
    {
        /// <summary>
        /// Converts WCF CustomMenuStatus to Core CustomMenuStatus.
        /// </summary>
        public static BusinessCenter.Core.Model.CustomMenuStatus ToCoreModel(this CustomMenuStatus wcfModel)
        {
            // This cast maps by underlying value, not by member name, so the numbering must stay
            // the same.
            return (BusinessCenter.Core.Model.CustomMenuStatus) wcfModel;
        }

        /// <summary>
        /// Converts WCF CustomMenuStatuss to Core CustomMenuStatuss.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CustomMenuStatus> ToCoreModel(this IList<CustomMenuStatus> wcfModels)
        {
            // A null list gives null, not an empty list.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CustomMenuStatus to WCF CustomMenuStatus.
        /// </summary>
        public static CustomMenuStatus ToWcfModel(this BusinessCenter.Core.Model.CustomMenuStatus coreModel)
        {
            // This cast maps by underlying value, not by member name.
            return (CustomMenuStatus) coreModel;
        }

        /// <summary>
        /// Converts Core CustomMenuStatuss to WCF CustomMenuStatuss.
        /// </summary>
        public static IList<CustomMenuStatus> ToWcfModel(this IList<BusinessCenter.Core.Model.CustomMenuStatus> coreModels)
        {
            // A null list gives null, not an empty list.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
