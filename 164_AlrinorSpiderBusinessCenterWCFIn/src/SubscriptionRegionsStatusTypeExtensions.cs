/*
 * Converts the region status type between its WCF and Core forms by numeric value, for single
 * values and for lists. A null list is returned as null.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;

    /// <summary>
    /// extension for SubscriptionRegionsStatusType
    /// </summary>
    public static class SubscriptionRegionsStatusTypeExtensions
    {
        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static BusinessCenter.Core.Model.SubscriptionRegionsStatusType ToCoreModel(this WCFInterfaces.SubscriptionRegionsStatusType wcfModel)
        {
            // The value passes through byte on its way to the Core type, so numbers from 0 to 255
            // keep their value; for example, 3 stays 3. A cast does not check whether the number
            // matches a named member on the Core side.
            return (BusinessCenter.Core.Model.SubscriptionRegionsStatusType)(byte)wcfModel;
        }

        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionRegionsStatusType> ToCoreModel(this System.Collections.Generic.IList<WCFInterfaces.SubscriptionRegionsStatusType> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // An empty list gives an empty List, and the order of elements is kept.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static WCFInterfaces.SubscriptionRegionsStatusType ToWcfModel(this BusinessCenter.Core.Model.SubscriptionRegionsStatusType coreModel)
        {
            // Unlike ToCoreModel, this casts directly without the byte step. Names only line up if
            // both sides give the same member the same number.
            return (WCFInterfaces.SubscriptionRegionsStatusType)coreModel;
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static System.Collections.Generic.IList<WCFInterfaces.SubscriptionRegionsStatusType> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionRegionsStatusType> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Each element is cast by the single-object overload, and the result is a new List in
            // the same order.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
