using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="SiteStatusUpdateResult"/>.
    /// </summary>
    public static class SiteStatusUpdateResultExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.SiteStatusUpdateResult ToCoreModel(this SiteStatusUpdateResult wcfModel)
        {
            // Cast by number. Both result enums must keep the same values, or a result would be
            // reported as a different outcome.
            return (CoreModel.SiteStatusUpdateResult)wcfModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.SiteStatusUpdateResult> ToCoreModel(this System.Collections.Generic.IList<SiteStatusUpdateResult> wcfModels)
        {
            // Null list stays null.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static SiteStatusUpdateResult ToWcfModel(this CoreModel.SiteStatusUpdateResult coreModel)
        {
            // An undefined number is not rejected and crosses as is.
            return (SiteStatusUpdateResult)coreModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<SiteStatusUpdateResult> ToWcfModel(this System.Collections.Generic.IList<CoreModel.SiteStatusUpdateResult> coreModels)
        {
            // Null in, null out.
            if (coreModels == null)
            {
                return null;
            }

            // Eagerly copied into a new list.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
