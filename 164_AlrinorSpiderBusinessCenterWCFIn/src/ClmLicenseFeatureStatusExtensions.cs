/*
 * Maps license-feature status values between the WCF and core types by casting, either one value
 * at a time or across a list.
 */
using System.Collections.Generic;
using System.Linq;
using CoreClmModel = Alrinor.Spider.BusinessCenter.Core.Model.ClmInfoVM;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClmLicenseFeatureStatusExtensions
    {
        public static CoreClmModel.ClmLicenseFeatureStatus ToCoreModel(this ClmLicenseFeatureStatus wcfModel)
        {
            // This is a direct cast with no lookup table and no null check, so the conversion the
            // language defines between these two types decides the result.
            return (CoreClmModel.ClmLicenseFeatureStatus)wcfModel;
        }

        public static IList<CoreClmModel.ClmLicenseFeatureStatus> ToCoreModel(this IList<ClmLicenseFeatureStatus> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            // A null list gives null; otherwise each element is cast into a new list of the same
            // length and order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ClmLicenseFeatureStatus ToWcfModel(this CoreClmModel.ClmLicenseFeatureStatus coreModel)
        {
            return (ClmLicenseFeatureStatus)coreModel;
        }

        public static IList<ClmLicenseFeatureStatus> ToWcfModel(this IList<CoreClmModel.ClmLicenseFeatureStatus> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
