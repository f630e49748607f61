namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Core.Model;
    using Alrinor.Spider.BusinessCenter.Core.Services;
    
    /// <summary>
    /// Extension class for sbc authorization smart rover response WCF model object
    /// </summary>
    public static class SBCAuthorizationSmartRoverResponseDtoExtensions
    {
        /// <summary>
        /// Converts the WCF model object to a core model object.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The sbc authorization smart rover response.</returns>
        public static BusinessCenter.Core.Services.SBCAuthorizationSmartRoverResponseDto ToCoreModel(this WCFInterfaces.SBCAuthorizationSmartRoverResponseDto wcfModel)
        {
            // A null input maps to null rather than an empty object, so callers can tell "no
            // reply" apart from a reply with every field unset.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Services.SBCAuthorizationSmartRoverResponseDto();
            // Each property is copied one by one, so a member added to either type stays at its
            // default here until a line for it is added in both directions.
            coreModel.ErrorReason = wcfModel.ErrorReason;
            coreModel.SmartRoverType = wcfModel.SmartRoverType;
            coreModel.Nonce = wcfModel.Nonce;
            coreModel.Certificate = wcfModel.Certificate;
            coreModel.Signature = wcfModel.Signature;

            return coreModel;
        }
        
        /// <summary>
        /// Converts a list of WCF model objects to a list of core objects.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The sbc authorization smart rover response collection.</returns>
        public static IList<BusinessCenter.Core.Services.SBCAuthorizationSmartRoverResponseDto> ToCoreModel(this IList<WCFInterfaces.SBCAuthorizationSmartRoverResponseDto> wcfModels)
        {
            // A null list stays null, while an empty list gives a new empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements are kept in place as null entries, so the output always has the same
            // count and order as the input.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The sbc authorization smart rover responses.</returns>
        public static WCFInterfaces.SBCAuthorizationSmartRoverResponseDto ToWcfModel(this BusinessCenter.Core.Services.SBCAuthorizationSmartRoverResponseDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // This mirrors ToCoreModel field for field, so a round trip gives back the same five
            // values.
            var wcfModel = new WCFInterfaces.SBCAuthorizationSmartRoverResponseDto();
            wcfModel.ErrorReason = coreModel.ErrorReason;
            wcfModel.SmartRoverType = coreModel.SmartRoverType;
            wcfModel.Nonce = coreModel.Nonce;
            wcfModel.Certificate = coreModel.Certificate;
            wcfModel.Signature = coreModel.Signature;

            return wcfModel;
        }

        /// <summary>
        /// Converts a list of core model objects to a list of WCF model objects.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The sbc authorization smart rover responses.</returns>
        public static IList<WCFInterfaces.SBCAuthorizationSmartRoverResponseDto> ToWcfModel(this IList<BusinessCenter.Core.Services.SBCAuthorizationSmartRoverResponseDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // ToList makes the conversion run at once, so later changes to the source list do not
            // affect the result.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts a MultipleResult core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The multipleResult core model.</param>
        /// <returns>The multipleResult sbc authorization smart rover responses.</returns>
        public static MultipleResult<WCFInterfaces.SBCAuthorizationSmartRoverResponseDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Services.SBCAuthorizationSmartRoverResponseDto> coreModel)
        {
            // Only the wrapper is checked for null, so a non-null result whose Entries is null
            // makes Select throw. TotalCount is copied as it stands and is not recounted from
            // Entries, so a page of 20 entries can still report a total of 500.
            return coreModel != null ? new MultipleResult<WCFInterfaces.SBCAuthorizationSmartRoverResponseDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() } : null;
        }
    }
}
