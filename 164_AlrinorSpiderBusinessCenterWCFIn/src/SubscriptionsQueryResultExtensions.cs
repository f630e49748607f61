/*
 * Converts subscription query results, which hold a Subscriptions collection and a TotalCount,
 * between the WCF and Core classes in both directions. Subscriptions is not assigned directly but
 * converted through a ToCoreModel or ToWcfModel call for its type, so the nested entries are
 * mapped as well. The list overloads and the MultipleResult overload reuse the single-object
 * methods for each element, and a null input returns null at every level.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;

    /// <summary>
    /// extension for SubscriptionsQueryResult
    /// </summary>
    public static class SubscriptionsQueryResultExtensions
    {
        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static BusinessCenter.Core.Model.SubscriptionsQueryResult ToCoreModel(this WCFInterfaces.SubscriptionsQueryResult wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // How a null or empty Subscriptions collection comes through depends on the
            // ToCoreModel call for its type. TotalCount is copied as it is and is not computed
            // from the size of the collection.
            BusinessCenter.Core.Model.SubscriptionsQueryResult result = new BusinessCenter.Core.Model.SubscriptionsQueryResult
            {
                Subscriptions = wcfModel.Subscriptions.ToCoreModel(),
                TotalCount = wcfModel.TotalCount
            };

            return result;
        }

        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionsQueryResult> ToCoreModel(this System.Collections.Generic.IList<WCFInterfaces.SubscriptionsQueryResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Each query result is mapped separately, and a null element becomes null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static WCFInterfaces.SubscriptionsQueryResult ToWcfModel(this BusinessCenter.Core.Model.SubscriptionsQueryResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // This mirrors ToCoreModel: Subscriptions goes through ToWcfModel for its type, and
            // TotalCount is copied unchanged.
            WCFInterfaces.SubscriptionsQueryResult result = new WCFInterfaces.SubscriptionsQueryResult
            {
                Subscriptions = coreModel.Subscriptions.ToWcfModel(),
                TotalCount = coreModel.TotalCount
            };

            return result;
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static System.Collections.Generic.IList<WCFInterfaces.SubscriptionsQueryResult> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionsQueryResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // The result is a new List of the same length and order, and a null element stays
            // null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Writes a MultipleResult from the Core-Model into a serializable wcf-Model
        /// </summary>
        /// <param name="coreModel">The coreModel</param>
        /// <returns>WCF Model</returns>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionsQueryResult> ToWcfModel(
            this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SubscriptionsQueryResult> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // The outer TotalCount is copied from the wrapper while each entry keeps its own
            // TotalCount, and nothing relates the two. The Entries source must not be null,
            // because Select throws on a null source.
            WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionsQueryResult> result = new WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionsQueryResult>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };

            return result;
        }
    }
}
