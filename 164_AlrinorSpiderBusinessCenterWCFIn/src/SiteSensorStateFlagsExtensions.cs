using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="SiteSensorStateFlags"/>.
    /// </summary>
    public static class SiteSensorStateFlagsExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.SiteSensorStateFlags ToCoreModel(this SiteSensorStateFlags wcfModel)
        {
            // Numeric cast that keeps combined bits. Every flag must use the same bit in both
            // enums, or a combined value decodes to different flags.
            return (CoreModel.SiteSensorStateFlags)wcfModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.SiteSensorStateFlags> ToCoreModel(this System.Collections.Generic.IList<SiteSensorStateFlags> wcfModels)
        {
            // A null list stays null instead of becoming empty.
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
        public static SiteSensorStateFlags ToWcfModel(this CoreModel.SiteSensorStateFlags coreModel)
        {
            // Bits with no named flag still pass through, because the cast does no checking.
            return (SiteSensorStateFlags)coreModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<SiteSensorStateFlags> ToWcfModel(this System.Collections.Generic.IList<CoreModel.SiteSensorStateFlags> coreModels)
        {
            // Null in, null out, matching the inbound direction.
            if (coreModels == null)
            {
                return null;
            }

            // ToList materializes at once, so deferred enumeration cannot see later changes.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
