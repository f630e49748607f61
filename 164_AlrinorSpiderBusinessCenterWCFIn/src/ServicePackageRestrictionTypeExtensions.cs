using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="ServicePackageRestrictionType"/>.
    /// </summary>
    public static class ServicePackageRestrictionTypeExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.ServicePackageRestrictionType ToCoreModel(this ServicePackageRestrictionType wcfModel)
        {
            // The cast keeps the underlying number, not the name, so a value defined in one enum
            // but not the other passes through unchecked. Both enums must keep matching numbers
            // for each member.
            return (CoreModel.ServicePackageRestrictionType)wcfModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.ServicePackageRestrictionType> ToCoreModel(this System.Collections.Generic.IList<ServicePackageRestrictionType> wcfModels)
        {
            // A null list maps to null rather than an empty list, so callers can tell "not
            // supplied" from "none".
            if (wcfModels == null)
            {
                return null;
            }

            // ToList builds the result at once, so later changes to the source list do not reach
            // it.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static ServicePackageRestrictionType ToWcfModel(this CoreModel.ServicePackageRestrictionType coreModel)
        {
            // Numeric cast back to the service enum. A core value with no service member still
            // crosses unchanged.
            return (ServicePackageRestrictionType)coreModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<ServicePackageRestrictionType> ToWcfModel(this System.Collections.Generic.IList<CoreModel.ServicePackageRestrictionType> coreModels)
        {
            // Null in, null out, same as the other direction.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
