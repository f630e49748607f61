/*
 * Translates rover connection query requests between WCF and core types, with list and
 * paged-result variants built on the single-object mapping; each request holds a From/To range,
 * host and event-type filters, and Offset/Limit paging. Values pass through with no checks or
 * defaults, so an Offset of 40 and a Limit of 20 arrive unchanged on the other side. A null
 * argument maps to null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionQueryRequestExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryRequest ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryRequest();

            // All seven members are assigned directly rather than converted, so the WCF and core
            // classes must declare them with assignment-compatible types or this stops compiling.
            coreModel.From = wcfModel.From;
            coreModel.To = wcfModel.To;
            coreModel.NetworkServerHostnames = wcfModel.NetworkServerHostnames;
            coreModel.EventTypes = wcfModel.EventTypes;
            coreModel.OnlyErrorEventTypes = wcfModel.OnlyErrorEventTypes;
            coreModel.Offset = wcfModel.Offset;
            coreModel.Limit = wcfModel.Limit;

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryRequest> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Each element goes through the single overload, and a null element yields a null
            // entry, so the output list matches the input in length and order.
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryRequest coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest();

            // Copies the same seven members as ToCoreModel; keep both lists in step when a member
            // is added, or it will be lost on a round trip.
            wcfModel.From = coreModel.From;
            wcfModel.To = coreModel.To;
            wcfModel.NetworkServerHostnames = coreModel.NetworkServerHostnames;
            wcfModel.EventTypes = coreModel.EventTypes;
            wcfModel.OnlyErrorEventTypes = coreModel.OnlyErrorEventTypes;
            wcfModel.Offset = coreModel.Offset;
            wcfModel.Limit = coreModel.Limit;

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryRequest> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryRequest> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryRequest>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must not be null, because Select runs on it unchecked. The result is an
            // array, unlike the List the list overloads return, and TotalCount is passed on as
            // given.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
