namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Core.Model;

    /// <summary>
    /// Extension class for sbc clm license status WCF model object
    /// </summary>
    public static class SbcClmLicenseStatusExtensions
    {
        /// <summary>
        /// Converts the WCF model object to a core model object.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The sbc clm license status.</returns>
        public static BusinessCenter.Core.Model.SbcClmLicenseStatus ToCoreModel(this WCFInterfaces.SbcClmLicenseStatus wcfModel)
        {
            // The numeric value is kept, so both enums must keep matching values.
            return (BusinessCenter.Core.Model.SbcClmLicenseStatus)wcfModel;
        }
        
        /// <summary>
        /// Converts a list of WCF model objects to a list of core objects.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The sbc clm license status collection.</returns>
        public static IList<BusinessCenter.Core.Model.SbcClmLicenseStatus> ToCoreModel(this IList<WCFInterfaces.SbcClmLicenseStatus> wcfModels)
        {
            // A null list stays null, and an empty list gives an empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // Each element goes through the single-item overload, so the list follows exactly the
            // same conversion rule.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The sbc clm license status.</returns>
        public static WCFInterfaces.SbcClmLicenseStatus ToWcfModel(this BusinessCenter.Core.Model.SbcClmLicenseStatus coreModel)
        {
            return (WCFInterfaces.SbcClmLicenseStatus)coreModel;
        }

        /// <summary>
        /// Converts a list of core model objects to a list of WCF model objects.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The sbc clm license status.</returns>
        public static IList<WCFInterfaces.SbcClmLicenseStatus> ToWcfModel(this IList<BusinessCenter.Core.Model.SbcClmLicenseStatus> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // The output has the same count and order as the input.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
