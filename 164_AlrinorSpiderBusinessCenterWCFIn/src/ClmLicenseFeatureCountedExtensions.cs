/*
 * Converts counted license features, which carry in-use and available numbers, between WCF and
 * core models. The polymorphic feature converter reaches these methods once it has identified a
 * counted feature, and they can also be called directly with the concrete type. The computed
 * status goes through its own extension, while numbers, flags and texts are copied.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClmLicenseFeatureCountedExtensions
    {		
        public static BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted ToCoreModel(this ClmLicenseFeatureCounted wcfModel)
        {
            if (wcfModel == null)
                return null;
            // Numbers are copied as they are: a feature with IsUnlimited true and NumberAvailable
            // 0 stays exactly that, because no availability is derived here. Unlike ToWcfModel,
            // this direction does not assign IsCounted.
            return new BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted
            {
                NumberInUse = wcfModel.NumberInUse,
                NumberAvailable = wcfModel.NumberAvailable,
                IsUnlimited = wcfModel.IsUnlimited,
                Feature = wcfModel.Feature,
                ComputedStatusMessage = wcfModel.ComputedStatusMessage,
                ComputedStatus = wcfModel.ComputedStatus.ToCoreModel()
            };
        }

        public static IList<BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted> ToCoreModel(this IList<ClmLicenseFeatureCounted> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            // A null list yields null. Each element, null or not, runs through the single-object
            // converter in order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static ClmLicenseFeatureCounted ToWcfModel(this BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted coreModel)
        {
            if (coreModel == null)
                return null;
            // IsCounted is read from the core object and written to the contract, so the contract
            // carries whatever value the core object reports.
            return new ClmLicenseFeatureCounted
            {
                NumberInUse = coreModel.NumberInUse,
                NumberAvailable = coreModel.NumberAvailable,
                IsUnlimited = coreModel.IsUnlimited,
                IsCounted = coreModel.IsCounted,
                Feature = coreModel.Feature,
                ComputedStatusMessage = coreModel.ComputedStatusMessage,
                ComputedStatus = coreModel.ComputedStatus.ToWcfModel()
            };
        }

        public static IList<ClmLicenseFeatureCounted> ToWcfModel(this IList<BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted> coreModels)
        {
            if (coreModels == null) 
                return null;
            // Order is kept, and null elements stay null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ClmLicenseFeatureCounted> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted> coreModel)
        {
            // A null coreModel yields null, but a result whose Entries is null makes Select throw
            // ArgumentNullException.
            return coreModel == null ? null : new MultipleResult<ClmLicenseFeatureCounted> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
