/*
 * Converts RegionType between the service contract and the core model by a direct cast each way,
 * plus list overloads. RegionExtensions relies on the single-value casts for its RegionType
 * member.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RegionTypeExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// There is no null check here, only the cast.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RegionType ToCoreModel(this RegionType wcfModel)
        {
            return (Alrinor.Spider.BusinessCenter.Core.Model.RegionType)wcfModel;
        }

        /// <summary>
        /// A null list gives null; otherwise each value is cast into a new List in the same order.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RegionType> ToCoreModel(this IList<RegionType> wcfModels)
        {
            if(wcfModels == null)
            {
                return null;
            }
            else
            {
                return wcfModels.Select(m => ToCoreModel(m)).ToList();
            }
        }

        #endregion

        #region To WcfModel extensions

        /// <summary>
        /// The reverse of the cast above, used by Region's ToWcfModel.
        /// </summary>
        public static RegionType ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RegionType coreModel)
        {
            return (RegionType)coreModel;
        }

        public static IList<RegionType> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RegionType> coreModels)
        {
            if(coreModels == null)
            {
                return null;
            }
            else
            {
                return coreModels.Select(m => ToWcfModel(m)).ToList();
            }
        }

        #endregion
    }
}
