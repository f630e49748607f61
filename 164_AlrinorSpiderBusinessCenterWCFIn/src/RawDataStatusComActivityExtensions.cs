/*
 * Converts RawDataStatusComActivity values between the service contract type and the core model
 * type by a direct cast, with list overloads that map each element through that cast.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RawDataStatusComActivityExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// There is no null check or field copying here; the result is whatever the cast between
        /// the two types yields.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RawDataStatusComActivity ToCoreModel(this RawDataStatusComActivity wcfModel)
        {
            return (Alrinor.Spider.BusinessCenter.Core.Model.RawDataStatusComActivity)wcfModel;
        }

        /// <summary>
        /// A null list returns null; otherwise a new List holds each cast element in the original
        /// order.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RawDataStatusComActivity> ToCoreModel(this IList<RawDataStatusComActivity> wcfModels)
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
        /// The reverse of the ToCoreModel cast, again with no checks of its own.
        /// </summary>
        public static RawDataStatusComActivity ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RawDataStatusComActivity coreModel)
        {
            return (RawDataStatusComActivity)coreModel;
        }

        public static IList<RawDataStatusComActivity> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RawDataStatusComActivity> coreModels)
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
