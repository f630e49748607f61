/*
 * Maps the rover error log events response between its WCF and core forms. Its one field, Events,
 * is converted through the event extensions instead of being assigned, so each nested event is
 * mapped as well. The list and paged overloads reuse the single-object converters for each
 * element.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverErrorLogEventsResponseExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsResponse ToCoreModel(this RoverErrorLogEventsResponse wcfModel)
        {
            // Events is converted, not assigned, so the core response holds core event objects. A
            // null response returns before Events is read.
            return wcfModel == null ? null : new Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsResponse()
            {
                Events = wcfModel.Events.ToCoreModel(),
            };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsResponse> ToCoreModel(this IList<RoverErrorLogEventsResponse> wcfModels)
        {
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static RoverErrorLogEventsResponse ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsResponse coreModel)
        {
            // Does the same nesting in reverse: Events passes through ToWcfModel, so the contract
            // carries WCF event objects.
            return coreModel == null ? null : new RoverErrorLogEventsResponse()
            {
                Events = coreModel.Events.ToWcfModel(),
            };
        }

        public static IList<RoverErrorLogEventsResponse> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsResponse> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<RoverErrorLogEventsResponse> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsResponse> coreModel)
        {
            // TotalCount is copied as is. A null Entries makes Select throw, even though the
            // wrapper itself is null-checked.
            return coreModel == null ? null : new MultipleResult<RoverErrorLogEventsResponse>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            };
        }
    }
}
