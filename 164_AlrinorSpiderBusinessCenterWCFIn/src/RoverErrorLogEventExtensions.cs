/*
 * Converts rover error log events between the WCF contract type and the core model type, in both
 * directions. The single-object converters copy the six fields one to one and turn null into null.
 * The list and paged-result overloads call those converters once per element, so a null element
 * becomes a null entry in the output rather than being skipped.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverErrorLogEventExtensions
    {
        /// <summary>
        /// Each field is assigned directly with no conversion, so the matching properties on the
        /// two types must have compatible types for this to compile.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEvent ToCoreModel(this RoverErrorLogEvent wcfModel)
        {
            return wcfModel == null ? null : new Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEvent()
            {
                ConnectionStartTime = wcfModel.ConnectionStartTime,
                EventTime = wcfModel.EventTime,
                EventTypeId = wcfModel.EventTypeId,
                Message = wcfModel.Message,
                IsRoverNotification = wcfModel.IsRoverNotification,
                ConsumerUsername = wcfModel.ConsumerUsername,
            };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEvent> ToCoreModel(this IList<RoverErrorLogEvent> wcfModels)
        {
            // Builds a new List in the same order as the input: an input of [event, null] gives
            // [converted event, null], and an empty input gives an empty list.
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static RoverErrorLogEvent ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEvent coreModel)
        {
            return coreModel == null ? null : new RoverErrorLogEvent()
            {
                ConnectionStartTime = coreModel.ConnectionStartTime,
                EventTime = coreModel.EventTime,
                EventTypeId = coreModel.EventTypeId,
                Message = coreModel.Message,
                IsRoverNotification = coreModel.IsRoverNotification,
                ConsumerUsername = coreModel.ConsumerUsername,
            };
        }

        public static IList<RoverErrorLogEvent> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEvent> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Only the wrapper is checked for null; Entries goes straight into Select, which throws on
        /// a null source. TotalCount is copied, not recounted, so it can differ from the number of
        /// entries, for example a total of 120 with a page of 20 entries.
        /// </summary>
        public static MultipleResult<RoverErrorLogEvent> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEvent> coreModel)
        {
            return coreModel == null ? null : new MultipleResult<RoverErrorLogEvent>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            };
        }
    }
}
