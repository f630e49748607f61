/*
 * Maps login results between the service-contract shape and the core model in both directions, for
 * one object, a list or a paged MultipleResult. The single-object methods build a new target and
 * assign each field across, sending nested values such as privileges, the license status, the
 * product entries and the theme through their own ToCoreModel or ToWcfModel extensions. The list
 * and paged forms apply the single-object method to each element, so a null input gives null at
 * every level rather than an exception. Both directions name the same fields, so a field added to
 * one must be added to the other for a round trip to keep it.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Core.Model;

    /// <summary>
    /// Extension class for sbc login result WCF model object
    /// </summary>
    public static class SbcLoginResultExtensions
    {
        /// <summary>
        /// Converts the WCF model object to a core model object.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The sbc login result.</returns>
        public static BusinessCenter.Core.Model.SbcLoginResult ToCoreModel(this SbcLoginResult wcfModel)
        {
            // A null source yields null, which lets the list and paged conversions turn a null
            // element into a null entry instead of failing.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.SbcLoginResult();
            coreModel.UserId = wcfModel.UserId;
            coreModel.CredentialId = wcfModel.CredentialId;
            coreModel.UserName = wcfModel.UserName;
            coreModel.UserDisplayName = wcfModel.UserDisplayName;
            // Privileges go through their own ToCoreModel extension rather than plain assignment,
            // so what a null privilege list becomes is decided by that extension, not here.
            coreModel.Privileges = wcfModel.Privileges.ToCoreModel();
            coreModel.Language = wcfModel.Language;
            coreModel.SessionToken = wcfModel.SessionToken;
            coreModel.IsSmartNetLicenseAvailable = wcfModel.IsSmartNetLicenseAvailable;
            coreModel.HasSiteStatusProduct = wcfModel.HasSiteStatusProduct;
            coreModel.HasRoverStatusProduct = wcfModel.HasRoverStatusProduct;
            coreModel.HasNetworkProcessingStatusProduct = wcfModel.HasNetworkProcessingStatusProduct;
            coreModel.DistributionChannelId = wcfModel.DistributionChannelId;
            coreModel.DistributionChannelName = wcfModel.DistributionChannelName;
            coreModel.DealerId = wcfModel.DealerId;
            coreModel.DealerName = wcfModel.DealerName;
            // ClmLicenseStatus.ToCoreModel casts the enum's numeric value, so a WCF member with
            // value 2 becomes the core member with value 2 whatever its name; the two enums must
            // keep matching numbers.
            coreModel.ClmLicenseStatus = wcfModel.ClmLicenseStatus.ToCoreModel();
            // These product entries and the theme below are each converted rather than assigned,
            // so changing any of their types in either model needs a matching ToCoreModel and
            // ToWcfModel overload.
            coreModel.HasXposRinexDataProduct = wcfModel.HasXposRinexDataProduct.ToCoreModel();
            coreModel.HasXposRinexDataBasicProduct = wcfModel.HasXposRinexDataBasicProduct.ToCoreModel();
            coreModel.HasXposCCKinematicProduct = wcfModel.HasXposCCKinematicProduct.ToCoreModel();
            coreModel.HasXposCCStaticProduct = wcfModel.HasXposCCStaticProduct.ToCoreModel();
            coreModel.HasXposCTransformProduct = wcfModel.HasXposCTransformProduct.ToCoreModel();
            coreModel.HasXposVRinexProduct = wcfModel.HasXposVRinexProduct.ToCoreModel();
            coreModel.ActiveTheme = wcfModel.ActiveTheme.ToCoreModel();
            coreModel.HasArticlesInTheShop = wcfModel.HasArticlesInTheShop;
            
            return coreModel;
        }
        
        /// <summary>
        /// Converts a list of WCF model objects to a list of core objects.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The sbc login result collection.</returns>
        public static IList<BusinessCenter.Core.Model.SbcLoginResult> ToCoreModel(this IList<WCFInterfaces.SbcLoginResult> wcfModels)
        {
            // A null list gives null, while an empty list gives a new empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // ToList runs the conversion at once, so the result is a new list that does not follow
            // later additions to or removals from the input list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The sbc login result.</returns>
        public static WCFInterfaces.SbcLoginResult ToWcfModel(this BusinessCenter.Core.Model.SbcLoginResult coreModel)
        {
            // Mirrors the null rule of the core conversion so both directions treat a missing
            // result alike.
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new WCFInterfaces.SbcLoginResult();
            wcfModel.UserId = coreModel.UserId;
            wcfModel.CredentialId = coreModel.CredentialId;
            wcfModel.UserName = coreModel.UserName;
            wcfModel.UserDisplayName = coreModel.UserDisplayName;
            wcfModel.Privileges = coreModel.Privileges.ToWcfModel();
            wcfModel.Language = coreModel.Language;
            wcfModel.SessionToken = coreModel.SessionToken;
            wcfModel.IsSmartNetLicenseAvailable = coreModel.IsSmartNetLicenseAvailable;
            wcfModel.HasSiteStatusProduct = coreModel.HasSiteStatusProduct;
            wcfModel.HasRoverStatusProduct = coreModel.HasRoverStatusProduct;
            wcfModel.HasNetworkProcessingStatusProduct = coreModel.HasNetworkProcessingStatusProduct;
            wcfModel.DistributionChannelId = coreModel.DistributionChannelId;
            wcfModel.DistributionChannelName = coreModel.DistributionChannelName;
            wcfModel.DealerId = coreModel.DealerId;
            wcfModel.DealerName = coreModel.DealerName;
            // ToWcfModel casts back, so a status converted to core and back keeps its numeric
            // value.
            wcfModel.ClmLicenseStatus = coreModel.ClmLicenseStatus.ToWcfModel();
            wcfModel.HasXposRinexDataProduct = coreModel.HasXposRinexDataProduct.ToWcfModel();
            wcfModel.HasXposRinexDataBasicProduct = coreModel.HasXposRinexDataBasicProduct.ToWcfModel();
            wcfModel.HasXposCCKinematicProduct = coreModel.HasXposCCKinematicProduct.ToWcfModel();
            wcfModel.HasXposCCStaticProduct = coreModel.HasXposCCStaticProduct.ToWcfModel();
            wcfModel.HasXposCTransformProduct = coreModel.HasXposCTransformProduct.ToWcfModel();
            wcfModel.HasXposVRinexProduct = coreModel.HasXposVRinexProduct.ToWcfModel();
            wcfModel.ActiveTheme = coreModel.ActiveTheme.ToWcfModel();
            wcfModel.HasArticlesInTheShop = coreModel.HasArticlesInTheShop;

            return wcfModel;
        }

        /// <summary>
        /// Converts a list of core model objects to a list of WCF model objects.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The sbc login result.</returns>
        public static IList<WCFInterfaces.SbcLoginResult> ToWcfModel(this IList<BusinessCenter.Core.Model.SbcLoginResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Each element goes through the single-object ToWcfModel, so a null element becomes a
            // null entry in the new list.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts a MultipleResult core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The multipleResult core model.</param>
        /// <returns>The multipleResult sbc login result.</returns>
        public static MultipleResult<WCFInterfaces.SbcLoginResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SbcLoginResult> coreModel)
        {
            // A null paged result gives null; otherwise TotalCount is carried over unchanged and
            // Entries is converted into a fresh array, e.g. a page of 3 entries with TotalCount 50
            // becomes a WCF page of 3 entries still reporting 50.
            return coreModel != null ? new MultipleResult<WCFInterfaces.SbcLoginResult> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() } : null;
        }
    }
}
