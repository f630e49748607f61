/*
 * Converts subscription status summaries, made of TotalNumber and the ContainsExpiredOrExceeded
 * flag, between the WCF and Core classes in both directions. The single-object methods map null to
 * null and otherwise copy both fields into a new instance. The list overloads and the
 * MultipleResult overload reuse those single-object methods for each element, so null elements
 * come out as null.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;

    using Alrinor.Spider.BusinessCenter.Core.Model;

    /// <summary>
    /// extension for SubscriptionStatusInfo
    /// </summary>
    public static class SubscriptionStatusInfoExtensions
    {
        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static BusinessCenter.Core.Model.SubscriptionStatusInfo ToCoreModel(this WCFInterfaces.SubscriptionStatusInfo wcfModel)
        {
            // Returning null here lets callers convert optional results without checking for null
            // first.
            if (wcfModel == null)
            {
                return null;
            }

            // Only these two fields are copied. Any other member of the Core object keeps the
            // value its constructor gives it.
            BusinessCenter.Core.Model.SubscriptionStatusInfo result = new BusinessCenter.Core.Model.SubscriptionStatusInfo
            {
                TotalNumber = wcfModel.TotalNumber,
                ContainsExpiredOrExceeded = wcfModel.ContainsExpiredOrExceeded
            };

            return result;
        }

        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionStatusInfo> ToCoreModel(this System.Collections.Generic.IList<WCFInterfaces.SubscriptionStatusInfo> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements become null through the single-object overload, and the count and
            // order of elements are kept.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static WCFInterfaces.SubscriptionStatusInfo ToWcfModel(this BusinessCenter.Core.Model.SubscriptionStatusInfo coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // This copies the same two fields as ToCoreModel, in the opposite direction.
            WCFInterfaces.SubscriptionStatusInfo result = new WCFInterfaces.SubscriptionStatusInfo
            {
                TotalNumber = coreModel.TotalNumber,
                ContainsExpiredOrExceeded = coreModel.ContainsExpiredOrExceeded
            };

            return result;
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static System.Collections.Generic.IList<WCFInterfaces.SubscriptionStatusInfo> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionStatusInfo> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // An empty list gives an empty List, and a null list returns null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Writes a MultipleResult from the Core-Model into a serializable wcf-Model
        /// </summary>
        /// <param name="coreModel">The coreModel</param>
        /// <returns>WCF Model</returns>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionStatusInfo> ToWcfModel(
            this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SubscriptionStatusInfo> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount comes from the result object and not from the number of entries. Entries
            // is built as an array, and its source must not be null because Select throws on a
            // null source.
            WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionStatusInfo> result = new WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionStatusInfo>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };

            return result;
        }
    }
}
