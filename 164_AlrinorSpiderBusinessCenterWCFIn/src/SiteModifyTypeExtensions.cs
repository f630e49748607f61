using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="SiteModifyType"/>.
    /// </summary>
    public static class SiteModifyTypeExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.SiteModifyType ToCoreModel(this SiteModifyType wcfModel)
        {
            // Cast by numeric value. The modify-type enums must keep the same numbers, or an edit
            // could be read as a different kind.
            return (CoreModel.SiteModifyType)wcfModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.SiteModifyType> ToCoreModel(this System.Collections.Generic.IList<SiteModifyType> wcfModels)
        {
            // Null list stays null, and an empty list stays empty.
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
        public static SiteModifyType ToWcfModel(this CoreModel.SiteModifyType coreModel)
        {
            // No check that the value is defined. Unknown numbers pass through unchanged.
            return (SiteModifyType)coreModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<SiteModifyType> ToWcfModel(this System.Collections.Generic.IList<CoreModel.SiteModifyType> coreModels)
        {
            // Null in, null out.
            if (coreModels == null)
            {
                return null;
            }

            // Built eagerly into a new list.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
