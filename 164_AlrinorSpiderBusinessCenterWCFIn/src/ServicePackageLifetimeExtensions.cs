/*
 * Translates the service-package lifetime enum between contract and core forms by numeric cast,
 * for single values and for lists.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

    #endregion

    public static class ServicePackageLifetimeExtensions
    {
        /// <summary>
        /// No fields are copied. The numeric value is kept, not the member name.
        /// </summary>
        public static CoreModel.ServicePackageLifetime ToCoreModel(this ServicePackageLifetime wcfModel)
        {
            // An explicit enum cast does no range check, so a number with no named member in the
            // target enum is passed through as that number rather than failing.
            return (CoreModel.ServicePackageLifetime)wcfModel;
        }


        /// <summary>
        /// Enum elements cannot be null, so the result never holds null entries; only a null list
        /// yields null.
        /// </summary>
        public static IList<CoreModel.ServicePackageLifetime> ToCoreModel(this IList<ServicePackageLifetime> wcfModels)
        {
            return wcfModels != null ? wcfModels.Select(m => m.ToCoreModel()).ToList() : null;
        }


        /// <summary>
        /// The two enums must keep the same number for each member, or a value changes meaning when
        /// it crosses.
        /// </summary>
        public static ServicePackageLifetime ToWcfModel(this CoreModel.ServicePackageLifetime coreModel)
        {
            return (ServicePackageLifetime)coreModel;
        }


        public static IList<ServicePackageLifetime> ToWcfModel(this IList<CoreModel.ServicePackageLifetime> coreModels)
        {
            return coreModels != null ? coreModels.Select(m => m.ToWcfModel()).ToList() : null;
        }
    }
}
