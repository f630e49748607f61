/*
 * Converts rover connection query responses, each a Data payload plus a TotalCount, between WCF
 * and core types, with list and paged-result forms that reuse the single-object mapping. Data is
 * handed to its own conversion overload. TotalCount is copied unchanged and never recomputed from
 * Data. Null input maps to null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionQueryResponseExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryResponse ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryResponse();

            // The static type of Data fixes at compile time which ToCoreModel runs here; changing
            // that type requires a matching overload.
            coreModel.Data = wcfModel.Data.ToCoreModel();
            coreModel.TotalCount = wcfModel.TotalCount;

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryResponse> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // A null element in the list becomes a null entry, since the single overload returns
            // null for it.
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryResponse coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse();

            // Mirrors ToCoreModel, converting Data back through its ToWcfModel overload;
            // TotalCount stays as given, so 135 remains 135 even if Data holds 20 items.
            wcfModel.Data = coreModel.Data.ToWcfModel();
            wcfModel.TotalCount = coreModel.TotalCount;

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryResponse> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQueryResponse> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQueryResponse>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must be non-null for Select; each entry is converted on its own and
            // collected into an array.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
