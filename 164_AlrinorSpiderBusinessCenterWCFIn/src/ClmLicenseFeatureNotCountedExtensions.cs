/*
 * Converts license-feature records between the WCF contract types and the core ClmInfoVM model, in
 * both directions, for single items, lists and paged results. Each single-item converter returns
 * null for null input. Otherwise it builds a new object and copies the fields one by one, handing
 * ComputedStatus to the status extensions, which cast it. The list overloads call the single-item
 * converter on each element, and the paged overload uses the same projection but collects the
 * result into an array.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using CoreClmModel = Alrinor.Spider.BusinessCenter.Core.Model.ClmInfoVM;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClmLicenseFeatureNotCountedExtensions
    {
        public static CoreClmModel.LicenseFeatureNotCounted ToCoreModel(this ClmLicenseFeatureNotCounted wcfModel)
        {
            if (wcfModel == null) {
                return null;
            }
            var m = new CoreClmModel.LicenseFeatureNotCounted();
            m.FeatureUsageMessage = wcfModel.FeatureUsageMessage;
            m.Feature = wcfModel.Feature;
            m.ComputedStatusMessage = wcfModel.ComputedStatusMessage;
            // ComputedStatus goes through the status extension's cast rather than plain
            // assignment, because the WCF and core status types differ.
            m.ComputedStatus = wcfModel.ComputedStatus.ToCoreModel();
            return m;
        }

        public static IList<CoreClmModel.LicenseFeatureNotCounted> ToCoreModel(this IList<ClmLicenseFeatureNotCounted> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            // ToList runs the projection at once, so the result is a new list that does not follow
            // later changes to the input. A null element comes out as null, because the
            // single-item converter returns null for it.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ClmLicenseFeatureNotCounted ToWcfModel(this CoreClmModel.LicenseFeatureNotCounted coreModel)
        {
            if (coreModel == null) {
                return null;
            }
            var m = new ClmLicenseFeatureNotCounted();
            m.IsCounted = coreModel.IsCounted;
            m.FeatureUsageMessage = coreModel.FeatureUsageMessage;
            m.Feature = coreModel.Feature;
            m.ComputedStatusMessage = coreModel.ComputedStatusMessage;
            m.ComputedStatus = coreModel.ComputedStatus.ToWcfModel();
            return m;
        }

        public static IList<ClmLicenseFeatureNotCounted> ToWcfModel(this IList<CoreClmModel.LicenseFeatureNotCounted> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ClmLicenseFeatureNotCounted> ToWcfModel(this CoreModel.MultipleResult<CoreClmModel.LicenseFeatureNotCounted> coreModel)
        {
            // TotalCount is copied rather than counted from Entries, so a page of 20 entries can
            // carry a total such as 350.
            return coreModel != null ? new MultipleResult<ClmLicenseFeatureNotCounted> {
                   TotalCount = coreModel.TotalCount,
                   Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            } : null;
        }
    }
}
