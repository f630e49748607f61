/*
 * Maps rover connection summary requests, each a From/To range with a TimeZone, between WCF and
 * core types, with list and paged-result variants that reuse the single-object mapping. TimeZone
 * is copied as given, and From and To are not shifted into or out of it here, so all three values
 * reach the other side exactly as sent. Null input yields null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionQuerySummaryRequestExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryRequest ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryRequest();

            // Each member is copied on its own and none depends on another, so the order of these
            // three assignments does not matter.
            coreModel.From = wcfModel.From;
            coreModel.TimeZone = wcfModel.TimeZone;
            coreModel.To = wcfModel.To;

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryRequest> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // For input [r1, null, r2] this returns a new three-entry List [r1', null, r2'],
            // because the single overload maps null to null.
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryRequest coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest();

            // Copies the same three members as ToCoreModel; a member added to one direction must
            // be added to the other to survive a round trip.
            wcfModel.From = coreModel.From;
            wcfModel.TimeZone = coreModel.TimeZone;
            wcfModel.To = coreModel.To;

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryRequest> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryRequest> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryRequest>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must be non-null for Select. TotalCount is passed on as given rather than
            // taken from the entry count.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
