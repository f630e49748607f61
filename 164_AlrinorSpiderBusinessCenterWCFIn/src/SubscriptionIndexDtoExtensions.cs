/*
 * Converts subscription index DTOs between the WCF contract and the core model in both directions,
 * copying twenty-four fields one to one. Only QuotaCode and Status pass through converters of
 * their own; every other value is assigned directly. The list and paged overloads map each element
 * through the single-item methods. The base-class dispatcher in
 * SubscriptionOverviewDtoBaseExtensions calls these methods when an item is an index DTO. A null
 * argument yields null.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionIndexDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto ToCoreModel(this SubscriptionIndexDto wcfModel)
        {
            if (wcfModel == null) return null;

			// QuotaCode is nullable on both sides: the ?. operator turns a missing code into null
			// without calling the converter, while a present code is unwrapped, converted and
			// wrapped again. The last six assignments, Status through RegionsIds, are the same set
			// that the edit DTO converter copies, so the two converters stay in step only if both
			// are changed together.
			return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto()
            {
                Remaining = wcfModel.Remaining /* System.Int32 */,
                QuotaCode = wcfModel.QuotaCode?.ToCoreModel() /* System.Nullable<Alrinor.Spider.BusinessCenter.Core.Model.QuotaCode> */,
                CreationDate = wcfModel.CreationDate /* System.DateTime */,
                RenewalDate = wcfModel.RenewalDate /* System.DateTime? */,
                RegionalRestrictionStatus = wcfModel.RegionalRestrictionStatus /* System.String */,
                SapInconsistentStatus = wcfModel.SapInconsistentStatus /* System.String */,
                IsEnterprise = wcfModel.IsEnterprise /* System.Boolean */,
                IsXposExceeded = wcfModel.IsXposExceeded /* System.Boolean */,
                SubscriptionId = wcfModel.SubscriptionId /* System.Int32 */,
                ServicePackageName = wcfModel.ServicePackageName /* System.String */,
                ArticleNumber = wcfModel.ArticleNumber /* System.String */,
                UserName = wcfModel.UserName /* System.String */,
                CompanyName = wcfModel.CompanyName /* System.String */,
                ConsumptionLimit = wcfModel.ConsumptionLimit /* System.Nullable<System.Int32> */,
                CreatedByUser = wcfModel.CreatedByUser /* System.String */,
                DistributionChannelName = wcfModel.DistributionChannelName /* System.String */,
                DealerName = wcfModel.DealerName /* System.String */,
                GracePeriodDays = wcfModel.GracePeriodDays /* System.Int32? */,
                Status = wcfModel.Status.ToCoreModel() /* Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionStatus */,
                ExpiryDate = wcfModel.ExpiryDate /* System.DateTime? */,
                ServicePackageId = wcfModel.ServicePackageId /* int */,
                UserId = wcfModel.UserId /* int */,
                StartDate = wcfModel.StartDate /* System.DateTime */,
                RegionsIds = wcfModel.RegionsIds /* System.Collections.Generic.IList<System.Int32> */
            };
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto> ToCoreModel(this System.Collections.Generic.IList<SubscriptionIndexDto> wcfModels)
        {
            if (wcfModels == null) return null;

            // A null element maps to null instead of being dropped, so a list of three with a null
            // in the middle gives three results with a null in the middle.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SubscriptionIndexDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto coreModel)
        {
            if (coreModel == null) return null;

			// These are the same twenty-four fields as the core direction, in the same order.
			// QuotaCode again uses ?. so a null core code stays null. ConsumptionLimit and
			// GracePeriodDays pass through as nullable ints, null included.
			return new SubscriptionIndexDto()
            {
                Remaining = coreModel.Remaining /* System.Int32 */,
                QuotaCode = coreModel.QuotaCode?.ToWcfModel() /* System.Nullable<QuotaCode> */,
                CreationDate = coreModel.CreationDate /* System.DateTime */,
                RenewalDate = coreModel.RenewalDate /* System.DateTime? */,
                RegionalRestrictionStatus = coreModel.RegionalRestrictionStatus /* System.String */,
                SapInconsistentStatus = coreModel.SapInconsistentStatus /* System.String */,
                IsEnterprise = coreModel.IsEnterprise /* System.Boolean */,
                IsXposExceeded = coreModel.IsXposExceeded /* System.Boolean */,
                SubscriptionId = coreModel.SubscriptionId /* System.Int32 */,
                ServicePackageName = coreModel.ServicePackageName /* System.String */,
                ArticleNumber = coreModel.ArticleNumber /* System.String */,
                UserName = coreModel.UserName /* System.String */,
                CompanyName = coreModel.CompanyName /* System.String */,
                ConsumptionLimit = coreModel.ConsumptionLimit /* System.Nullable<System.Int32> */,
                CreatedByUser = coreModel.CreatedByUser /* System.String */,
                DistributionChannelName = coreModel.DistributionChannelName /* System.String */,
                DealerName = coreModel.DealerName /* System.String */,
                GracePeriodDays = coreModel.GracePeriodDays /* System.Int32? */,
                Status = coreModel.Status.ToWcfModel() /* SubscriptionStatus */,
                ExpiryDate = coreModel.ExpiryDate /* System.DateTime? */,
                ServicePackageId = coreModel.ServicePackageId /* int */,
                UserId = coreModel.UserId /* int */,
                StartDate = coreModel.StartDate /* System.DateTime */,
                RegionsIds = coreModel.RegionsIds /* System.Collections.Generic.IList<System.Int32> */
            };
        }

        public static System.Collections.Generic.IList<SubscriptionIndexDto> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto> coreModels)
        {
            if (coreModels == null) return null;

            // ToList builds a new list from the input's contents at the time of the call, so later
            // changes to coreModels do not show up in the result.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }


        public static MultipleResult<SubscriptionIndexDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto> coreModel)
        {
            if (coreModel == null) return null;

			// The page is converted item by item through the single-item method into an array: a
			// null item in Entries maps to null, while a null Entries throws from Select before
			// anything is returned.
			return new MultipleResult<SubscriptionIndexDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
