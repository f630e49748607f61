namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Core.Model;

    /// <summary>
    /// Extension class for sbc logo result WCF model object
    /// </summary>
    public static class SbcLogoResultExtensions
    {
        /// <summary>
        /// Converts the WCF model object to a core model object.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The sbc logo result.</returns>
        public static BusinessCenter.Core.Model.SbcLogoResult ToCoreModel(this SbcLogoResult wcfModel)
        {
            // A null logo maps to null rather than to an empty image.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.SbcLogoResult();
            // The encoded image is copied as it is, with no decoding or checking, so whatever
            // encoding the sender used reaches the core model unchanged.
            coreModel.ImageEncoded = wcfModel.ImageEncoded;
            coreModel.IsHighResolution = wcfModel.IsHighResolution;

            return coreModel;
        }
        
        /// <summary>
        /// Converts a list of WCF model objects to a list of core objects.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The sbc logo result collection.</returns>
        public static IList<BusinessCenter.Core.Model.SbcLogoResult> ToCoreModel(this IList<WCFInterfaces.SbcLogoResult> wcfModels)
        {
            // A null list stays null, and an empty list gives an empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // Each item uses the single-item overload, so null entries are kept as null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The sbc logo result.</returns>
        public static WCFInterfaces.SbcLogoResult ToWcfModel(this BusinessCenter.Core.Model.SbcLogoResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // Only the two fields are copied. This must stay in step with ToCoreModel so that both
            // directions carry the same data.
            var wcfModel = new WCFInterfaces.SbcLogoResult();
            wcfModel.ImageEncoded = coreModel.ImageEncoded;
            wcfModel.IsHighResolution = coreModel.IsHighResolution;

            return wcfModel;
        }

        /// <summary>
        /// Converts a list of core model objects to a list of WCF model objects.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The sbc logo result.</returns>
        public static IList<WCFInterfaces.SbcLogoResult> ToWcfModel(this IList<BusinessCenter.Core.Model.SbcLogoResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // ToList makes the conversion run at once and gives a new list that does not depend on
            // the source.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts a MultipleResult core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The multipleResult core model.</param>
        /// <returns>The multipleResult sbc logo result.</returns>
        public static MultipleResult<WCFInterfaces.SbcLogoResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SbcLogoResult> coreModel)
        {
            // Only the wrapper is checked for null, so the entries must be present. TotalCount is
            // taken as given and is not worked out from the entries.
            return coreModel != null ? new MultipleResult<WCFInterfaces.SbcLogoResult> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() } : null;
        }
    }
}
