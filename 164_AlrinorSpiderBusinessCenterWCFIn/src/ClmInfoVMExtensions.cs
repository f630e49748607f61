/*
 * Translates the license information view between its WCF contract form and its core model form.
 * Strings, dates, counts and version values are copied directly. The license type, the license
 * status, the startup-ignoring status and the feature collection are each handed to a further
 * ToCoreModel or ToWcfModel extension. The two single-object methods mirror each other field for
 * field, and the list and multiple-result overloads call them per element.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClmInfoVMExtensions
    {		
        /// <summary>
        /// A null view converts to null rather than throwing.
        /// </summary>
        public static BusinessCenter.Core.Model.ClmInfoVM ToCoreModel(this ClmInfoVM wcfModel)
        {
            if (wcfModel == null)
                return null;
            // Dates, grace-period values and subscription counts are copied unchanged. For
            // example, a view with 5 checked-out subscriptions out of a total of 3 comes through
            // as 5 and 3, because nothing here compares them.
            return new BusinessCenter.Core.Model.ClmInfoVM
            {
                LicenseServerInfo = wcfModel.LicenseServerInfo,
                LicenseServerMessage = wcfModel.LicenseServerMessage,
                MaintenanceExpirationDate = wcfModel.MaintenanceExpirationDate,
                MaintenanceMessage = wcfModel.MaintenanceMessage,
                LicenseExpirationDate = wcfModel.LicenseExpirationDate,
                LicenseTypeLabel = wcfModel.LicenseTypeLabel,
                LicenseType = wcfModel.LicenseType.ToCoreModel(),
                LicenseStatus = wcfModel.LicenseStatus.ToCoreModel(),
                LicenseStatusLabel = wcfModel.LicenseStatusLabel,
                LicenseStatusIgnoreStartup = wcfModel.LicenseStatusIgnoreStartup.ToCoreModel(),
                ReleaseDate = wcfModel.ReleaseDate,
                GracePeriodBegin = wcfModel.GracePeriodBegin,
                GracePeriodRemaining = wcfModel.GracePeriodRemaining,
                GracePeriodStatus = wcfModel.GracePeriodStatus,
                LicenseSDKVersion = wcfModel.LicenseSDKVersion,
                NextValidityCheck = wcfModel.NextValidityCheck,
                LastLicenseRefresh = wcfModel.LastLicenseRefresh,
                ClmSbcSubscriptionsCountedCheckedOut = wcfModel.ClmSbcSubscriptionsCountedCheckedOut,
                ClmSbcSubscriptionsCountedTotal = wcfModel.ClmSbcSubscriptionsCountedTotal,
                SbcVersion = wcfModel.SbcVersion,
                Features = wcfModel.Features.ToCoreModel()
            };
        }

        public static IList<BusinessCenter.Core.Model.ClmInfoVM> ToCoreModel(this IList<ClmInfoVM> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            // Elements are converted in order, and a null element stays null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static ClmInfoVM ToWcfModel(this BusinessCenter.Core.Model.ClmInfoVM coreModel)
        {
            if (coreModel == null)
                return null;
            // Mirrors ToCoreModel field for field, so a view converted to WCF and back keeps its
            // directly copied values. The remaining values also survive the trip if the status,
            // type and feature converters convert both ways.
            return new ClmInfoVM
            {
                LicenseServerInfo = coreModel.LicenseServerInfo,
                LicenseServerMessage = coreModel.LicenseServerMessage,
                MaintenanceExpirationDate = coreModel.MaintenanceExpirationDate,
                MaintenanceMessage = coreModel.MaintenanceMessage,
                LicenseExpirationDate = coreModel.LicenseExpirationDate,
                LicenseTypeLabel = coreModel.LicenseTypeLabel,
                LicenseType = coreModel.LicenseType.ToWcfModel(),
                LicenseStatus = coreModel.LicenseStatus.ToWcfModel(),
                LicenseStatusLabel = coreModel.LicenseStatusLabel,
                LicenseStatusIgnoreStartup = coreModel.LicenseStatusIgnoreStartup.ToWcfModel(),
                ReleaseDate = coreModel.ReleaseDate,
                GracePeriodBegin = coreModel.GracePeriodBegin,
                GracePeriodRemaining = coreModel.GracePeriodRemaining,
                GracePeriodStatus = coreModel.GracePeriodStatus,
                LicenseSDKVersion = coreModel.LicenseSDKVersion,
                NextValidityCheck = coreModel.NextValidityCheck,
                LastLicenseRefresh = coreModel.LastLicenseRefresh,
                ClmSbcSubscriptionsCountedCheckedOut = coreModel.ClmSbcSubscriptionsCountedCheckedOut,
                ClmSbcSubscriptionsCountedTotal = coreModel.ClmSbcSubscriptionsCountedTotal,
                SbcVersion = coreModel.SbcVersion,
                Features = coreModel.Features.ToWcfModel()
            };
        }

        public static IList<ClmInfoVM> ToWcfModel(this IList<BusinessCenter.Core.Model.ClmInfoVM> coreModels)
        {
            if (coreModels == null) 
                return null;
            // A null list gives null. Otherwise each element goes through the single-view
            // converter in the same order.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ClmInfoVM> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ClmInfoVM> coreModel)
        {
            // Entries are converted into an array in the same order, and TotalCount is copied, not
            // derived from the entry count.
            return coreModel == null ? null : new MultipleResult<ClmInfoVM> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
