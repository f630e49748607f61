using System.Collections.Generic;
using System.Linq;

using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Defines Connection search entry extensions
    /// </summary>
    public static class ConnectionSearchEntryExtensions
    {
        /// <summary>
        /// Converts WCF connection search entry to core model
        /// </summary>
        /// <param name="wcfModel">The WCF connection search entry</param>
        /// <returns>The core model connection-search-entry</returns>
        public static BusinessCenter.Core.Model.ConnectionSearchEntry ToCoreModel(this ConnectionSearchEntry wcfModel)
        {
            // A null entry maps to null rather than to an entry with empty collections.
            if (wcfModel == null)
            {
                return null;
            }

            // The five "Distinct" values are assigned directly, not rebuilt item by item. Nothing
            // here removes duplicates or changes order, so the values stay exactly as the source
            // side produced them.
            BusinessCenter.Core.Model.ConnectionSearchEntry coreModel = new BusinessCenter.Core.Model.ConnectionSearchEntry
            {
                SbcSubscriptionIdsDistinct = wcfModel.SbcSubscriptionIdsDistinct,
                SbcUserNamesDistinct = wcfModel.SbcUserNamesDistinct,
                SbcCredentialNamesDistinct = wcfModel.SbcCredentialNamesDistinct,
                NtripUserAgentsDistinct = wcfModel.NtripUserAgentsDistinct,
                CompanyNamesDistinct = wcfModel.CompanyNamesDistinct
            };

            return coreModel;
        }

        /// <summary>
        /// Converts list of WCF connection search entries to core model
        /// </summary>
        /// <param name="wcfModels">List of WCF connection search entries</param>
        /// <returns>The list of core model connection-search-entries</returns>
        public static IList<BusinessCenter.Core.Model.ConnectionSearchEntry> ToCoreModel(this IList<ConnectionSearchEntry> wcfModels)
        {
            // A null list stays null and an empty list gives an empty list. A null item becomes a
            // null entry at the same index.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Convert core model to WCF connection search entry.
        /// </summary>
        /// <param name="coreModel">The core model connection-search-entry</param>
        /// <returns>The WCF connection search entry</returns>
        public static ConnectionSearchEntry ToWcfModel(this BusinessCenter.Core.Model.ConnectionSearchEntry coreModel)
        {
            // Mirrors ToCoreModel: a null core entry gives null.
            if (coreModel == null)
            {
                return null;
            }

            // The same five fields as ToCoreModel in the other direction, again assigned directly.
            // Keep both lists in step when a field is added.
            ConnectionSearchEntry wcfModel = new ConnectionSearchEntry
            {
                SbcSubscriptionIdsDistinct = coreModel.SbcSubscriptionIdsDistinct,
                SbcUserNamesDistinct = coreModel.SbcUserNamesDistinct,
                SbcCredentialNamesDistinct = coreModel.SbcCredentialNamesDistinct,
                NtripUserAgentsDistinct = coreModel.NtripUserAgentsDistinct,
                CompanyNamesDistinct = coreModel.CompanyNamesDistinct
            };

            return wcfModel;
        }

        /// <summary>
        /// Converts list of core model connection search entries to WCF model.
        /// </summary>
        /// <param name="coreModels">List of core model connection search entries</param>
        /// <returns>The list of WCF connection search entries</returns>
        public static IList<ConnectionSearchEntry> ToWcfModel(this IList<BusinessCenter.Core.Model.ConnectionSearchEntry> coreModels)
        {
            // A null list stays null, and order is kept.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts multiple results of core model connection search entries to WCF model.
        /// </summary>
        /// <param name="coreModel">Multiple results of core model connection search entries</param>
        /// <returns>The multiple results of WCF connection search entries</returns>
        public static MultipleResult<ConnectionSearchEntry> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConnectionSearchEntry> coreModel)
        {
            // TotalCount is copied as given, so it can differ from the number of entries returned.
            if (coreModel != null)
            {
                return new MultipleResult<ConnectionSearchEntry>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
