/*
 * Converts RinexDataAvailabilityChartsAccess values between the service contract and core model
 * types by direct casts, with list overloads that apply the cast to each element.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RinexDataAvailabilityChartsAccessExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// This is only a cast, with no null check or member copying, so the result depends solely
        /// on the conversion between the two types.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RinexDataAvailabilityChartsAccess ToCoreModel(this RinexDataAvailabilityChartsAccess wcfModel)
        {
            return (Alrinor.Spider.BusinessCenter.Core.Model.RinexDataAvailabilityChartsAccess)wcfModel;
        }

        /// <summary>
        /// A null list yields null; otherwise the cast results go into a new List in the same
        /// order.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RinexDataAvailabilityChartsAccess> ToCoreModel(this IList<RinexDataAvailabilityChartsAccess> wcfModels)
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
        /// The reverse cast, which the list overload below applies to each element.
        /// </summary>
        public static RinexDataAvailabilityChartsAccess ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RinexDataAvailabilityChartsAccess coreModel)
        {
            return (RinexDataAvailabilityChartsAccess)coreModel;
        }

        public static IList<RinexDataAvailabilityChartsAccess> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RinexDataAvailabilityChartsAccess> coreModels)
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
