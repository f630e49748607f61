/*
 * Maps connection search entries query results between the WCF contract types and the core model
 * types, both ways for single items and lists, and core to WCF for the paged result wrapper. The
 * single-item conversions pass the one nested entry through the ConnectionSearchEntry extensions.
 * The list and paged conversions call the single-item conversion for each element, so a null input
 * or element maps to null.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ConnectionSearchEntriesQueryResultExtensions
    {
        public static BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult ToCoreModel(this ConnectionSearchEntriesQueryResult wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // The nested entry is converted into a new object, not shared. A null entry stays null
            // because the entry conversion returns null for it.
            BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult coreModel = new BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult
            {
                ConnectionSearchEntry = wcfModel.ConnectionSearchEntry.ToCoreModel()
            };

            return coreModel;
        }

        public static IList<BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult> ToCoreModel(this IList<ConnectionSearchEntriesQueryResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Select keeps order and count, and ToList builds a new list, so later changes to the
            // input list do not reach the result.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ConnectionSearchEntriesQueryResult ToWcfModel(this BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            ConnectionSearchEntriesQueryResult wcfModel = new ConnectionSearchEntriesQueryResult
            {
                ConnectionSearchEntry = coreModel.ConnectionSearchEntry.ToWcfModel()
            };

            return wcfModel;
        }

        public static IList<ConnectionSearchEntriesQueryResult> ToWcfModel(this IList<BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ConnectionSearchEntriesQueryResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConnectionSearchEntriesQueryResult> coreModel)
        {
            if (coreModel != null)
            {
                // TotalCount is copied as given, not recounted from the entries. Entries must not
                // be null here, since Select throws on a null source.
                return new MultipleResult<ConnectionSearchEntriesQueryResult>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
