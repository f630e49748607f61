/*
 * Dispatches license feature conversion by runtime type. A base-typed feature is tested against
 * the not-counted and counted subclasses and handed to the matching type-specific converter. The
 * list and multiple-result overloads apply this dispatch per element, so one list can mix both
 * kinds.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClmLicenseFeatureBaseExtensions
    {		
        public static BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureBase ToCoreModel(this ClmLicenseFeatureBase wcfModel)
        {
            // The cast makes overload resolution pick the subclass converter. Calling ToCoreModel
            // on the base-typed value would bind back to this method and recurse without end.
            if(wcfModel is ClmLicenseFeatureNotCounted) return ((ClmLicenseFeatureNotCounted)wcfModel).ToCoreModel();
            if(wcfModel is ClmLicenseFeatureCounted) return ((ClmLicenseFeatureCounted)wcfModel).ToCoreModel();
            // A null input fails both is tests, and so does any other subclass, so both give null
            // here.
            return null;
        }

        public static IList<BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureBase> ToCoreModel(this IList<ClmLicenseFeatureBase> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            // A feature of an untested subclass becomes a null entry in the result rather than
            // being dropped, so the list keeps its length.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static ClmLicenseFeatureBase ToWcfModel(this BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureBase coreModel)
        {
            if(coreModel is BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureNotCounted) return ((BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureNotCounted)coreModel).ToWcfModel();
            if(coreModel is BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted) return ((BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureCounted)coreModel).ToWcfModel();
            // Same rule as ToCoreModel: null, or a subclass other than the two tested, yields
            // null.
            return null;
        }

        public static IList<ClmLicenseFeatureBase> ToWcfModel(this IList<BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureBase> coreModels)
        {
            if (coreModels == null) 
                return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ClmLicenseFeatureBase> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ClmInfoVM.LicenseFeatureBase> coreModel)
        {
            // Each entry is dispatched by its runtime type into an array. TotalCount is copied,
            // and a null Entries makes Select throw.
            return coreModel == null ? null : new MultipleResult<ClmLicenseFeatureBase> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
