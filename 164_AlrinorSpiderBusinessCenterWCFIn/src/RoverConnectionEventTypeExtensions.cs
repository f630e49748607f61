/*
 * Converts rover connection event types, made of Id, Text and IsRoverNotification, between the
 * service contract and the core model in both directions, for one item, a list or a MultipleResult
 * page. Collections go through the single-item converters, so null items are handled in one place.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionEventTypeExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// A null input returns null; otherwise the three members are copied into a new core
        /// object.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType ToCoreModel(this RoverConnectionEventType wcfModel)
        {
            if(wcfModel is null)
            {
                return null;
            }

            Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType m = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType();
            
            m.Id  = wcfModel.Id;
            m.Text  = wcfModel.Text;
            m.IsRoverNotification  = wcfModel.IsRoverNotification;
            
            return m;
        }

        /// <summary>
        /// Each element is converted in order into a new List. A null list returns null rather than
        /// an empty list.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType> ToCoreModel(this IList<RoverConnectionEventType> wcfModels)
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
        /// The reverse of ToCoreModel, with the same three members and the same null rule.
        /// </summary>
        public static RoverConnectionEventType ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType coreModel)
        {
            if(coreModel is null)
            {
                return null;
            }

            RoverConnectionEventType m = new RoverConnectionEventType();
            
            m.Id  = coreModel.Id;
            m.Text  = coreModel.Text;
            m.IsRoverNotification  = coreModel.IsRoverNotification;
            
            return m;
        }

        public static IList<RoverConnectionEventType> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType> coreModels)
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

        /// <summary>
        /// The page keeps TotalCount as given while Entries becomes an array of converted items, so
        /// a page with TotalCount 12 and 5 entries keeps 12. Select throws ArgumentNullException if
        /// Entries is null.
        /// </summary>
        public static MultipleResult<RoverConnectionEventType> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEventType> coreModel)
        {
            if(!(coreModel is null))
            {
                return new MultipleResult<RoverConnectionEventType>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
