/*
 * Maps the request for rover error log events between its WCF contract form and its core model
 * form. The single-object converters copy From, To and Language and turn null into null. The list
 * and paged overloads apply them to each element, keeping positions and null entries.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverErrorLogEventsRequestExtensions
    {
        /// <summary>
        /// Values are copied as they are, with no check that From comes before To and no default
        /// for a missing Language.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsRequest ToCoreModel(this RoverErrorLogEventsRequest wcfModel)
        {
            return wcfModel == null ? null : new Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsRequest()
            {
                From = wcfModel.From,
                To = wcfModel.To,
                Language = wcfModel.Language,
            };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsRequest> ToCoreModel(this IList<RoverErrorLogEventsRequest> wcfModels)
        {
            // A null list gives null, and an empty list gives a new empty List rather than the
            // same instance.
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static RoverErrorLogEventsRequest ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsRequest coreModel)
        {
            return coreModel == null ? null : new RoverErrorLogEventsRequest()
            {
                From = coreModel.From,
                To = coreModel.To,
                Language = coreModel.Language,
            };
        }

        public static IList<RoverErrorLogEventsRequest> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsRequest> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is taken from the core result unchanged. Entries must not be null, because
        /// Select throws on a null source, and the converted entries are stored as an array.
        /// </summary>
        public static MultipleResult<RoverErrorLogEventsRequest> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverErrorLogEventsRequest> coreModel)
        {
            return coreModel == null ? null : new MultipleResult<RoverErrorLogEventsRequest>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            };
        }
    }
}
