/*
 * Converts rover connection events between the service contract and the core model in both
 * directions, for one event, a list or a MultipleResult page. The single-event converters copy all
 * eleven members straight across with no nested conversion. The list and page overloads reuse
 * those converters for each element.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionEventExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// Returns null for a null event; otherwise builds a new core event.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent ToCoreModel(this RoverConnectionEvent wcfModel)
        {
            if(wcfModel is null)
            {
                return null;
            }

            Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent m = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent();
            
            // Every member, including EventTypeId, DisconnectTime, RejectedClients and
            // DeviceToken, is assigned directly. EventTypeId is carried as is and is not turned
            // into a RoverConnectionEventType object.
            m.Time  = wcfModel.Time;
            m.EventTypeId  = wcfModel.EventTypeId;
            m.TargetCoordinateSystemName  = wcfModel.TargetCoordinateSystemName;
            m.TargetCoordinateSystemId  = wcfModel.TargetCoordinateSystemId;
            m.GridId  = wcfModel.GridId;
            m.DisconnectTime  = wcfModel.DisconnectTime;
            m.Distance  = wcfModel.Distance;
            m.RoverClientHostInfo  = wcfModel.RoverClientHostInfo;
            m.RejectedClients  = wcfModel.RejectedClients;
            m.DeviceToken  = wcfModel.DeviceToken;
            m.RoverCount  = wcfModel.RoverCount;
            
            return m;
        }

        /// <summary>
        /// A list of four events with one null gives a new list of four with the null kept in
        /// place.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent> ToCoreModel(this IList<RoverConnectionEvent> wcfModels)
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
        /// Mirrors ToCoreModel, copying the same eleven members in the same order. A member added
        /// to one model has to be added to both converters to survive a round trip.
        /// </summary>
        public static RoverConnectionEvent ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent coreModel)
        {
            if(coreModel is null)
            {
                return null;
            }

            RoverConnectionEvent m = new RoverConnectionEvent();
            
            m.Time  = coreModel.Time;
            m.EventTypeId  = coreModel.EventTypeId;
            m.TargetCoordinateSystemName  = coreModel.TargetCoordinateSystemName;
            m.TargetCoordinateSystemId  = coreModel.TargetCoordinateSystemId;
            m.GridId  = coreModel.GridId;
            m.DisconnectTime  = coreModel.DisconnectTime;
            m.Distance  = coreModel.Distance;
            m.RoverClientHostInfo  = coreModel.RoverClientHostInfo;
            m.RejectedClients  = coreModel.RejectedClients;
            m.DeviceToken  = coreModel.DeviceToken;
            m.RoverCount  = coreModel.RoverCount;
            
            return m;
        }

        public static IList<RoverConnectionEvent> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent> coreModels)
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
        /// TotalCount is copied, so a page of 25 entries out of 300 still reports 300. Entries must
        /// be non-null, because Select throws ArgumentNullException on null.
        /// </summary>
        public static MultipleResult<RoverConnectionEvent> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionEvent> coreModel)
        {
            if(!(coreModel is null))
            {
                return new MultipleResult<RoverConnectionEvent>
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
