/*
 * Converts rover credential query results, each a Credentials collection plus a TotalCount,
 * between WCF and core types, with list and paged-result forms that reuse the single-object
 * mapping. Credentials goes through its own conversion overload. TotalCount is copied unchanged
 * and not recomputed from Credentials, so a page of 25 credentials can carry a TotalCount of 300.
 * Null input maps to null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverCredentialQueryResultExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverCredentialQueryResult ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverCredentialQueryResult();

            // The static type of Credentials picks the ToCoreModel overload at compile time; a
            // change to that type needs a matching overload.
            coreModel.Credentials = wcfModel.Credentials.ToCoreModel();
            coreModel.TotalCount = wcfModel.TotalCount;

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverCredentialQueryResult> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // A null element yields a null entry, since the single overload returns null for it;
            // count and order are kept.
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverCredentialQueryResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult();

            // Mirrors ToCoreModel, converting Credentials back through its ToWcfModel overload.
            wcfModel.Credentials = coreModel.Credentials.ToWcfModel();
            wcfModel.TotalCount = coreModel.TotalCount;

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverCredentialQueryResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverCredentialQueryResult> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredentialQueryResult>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must be non-null for Select; each result converts independently into the new
            // array.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
