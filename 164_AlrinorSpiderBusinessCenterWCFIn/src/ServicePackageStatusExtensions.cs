using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="ServicePackageStatus"/>.
    /// </summary>
    public static class ServicePackageStatusExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.ServicePackageStatus ToCoreModel(this ServicePackageStatus wcfModel)
        {
            // Converts by numeric value. The status enums must keep the same numbers for each
            // member, or statuses change meaning silently.
            return (CoreModel.ServicePackageStatus)wcfModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.ServicePackageStatus> ToCoreModel(this System.Collections.Generic.IList<ServicePackageStatus> wcfModels)
        {
            // A null list stays null and is not turned into an empty list.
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
        public static ServicePackageStatus ToWcfModel(this CoreModel.ServicePackageStatus coreModel)
        {
            // Numeric cast with no range check. An undefined value passes through as a bare
            // number.
            return (ServicePackageStatus)coreModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<ServicePackageStatus> ToWcfModel(this System.Collections.Generic.IList<CoreModel.ServicePackageStatus> coreModels)
        {
            // Null in, null out, so the service side sees the same absence as the core side.
            if (coreModels == null)
            {
                return null;
            }

            // Materialized at once, independent of later changes to the source.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
