namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;

    /// <summary>
    /// extension for SubscriptionStatus
    /// </summary>
    public static class SubscriptionStatusExtensions
    {
        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static BusinessCenter.Core.Model.SubscriptionStatus ToCoreModel(this WCFInterfaces.SubscriptionStatus wcfModel)
        {
            // A plain numeric cast with no range check, so values the target enum does not define
            // pass through unchanged.
            return (BusinessCenter.Core.Model.SubscriptionStatus)wcfModel;
        }

        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionStatus> ToCoreModel(this System.Collections.Generic.IList<WCFInterfaces.SubscriptionStatus> wcfModels)
        {
            // Only the list can be null; each element maps by the same cast.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static WCFInterfaces.SubscriptionStatus ToWcfModel(this BusinessCenter.Core.Model.SubscriptionStatus coreModel)
        {
            // This must stay the exact inverse of ToCoreModel, which holds only while both enums
            // share their numeric values.
            return (WCFInterfaces.SubscriptionStatus)coreModel;
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static System.Collections.Generic.IList<WCFInterfaces.SubscriptionStatus> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.SubscriptionStatus> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
