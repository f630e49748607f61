/*
 * Converts subscription overview records between the WCF contract classes and the Core model
 * classes in both directions, field by field. Each single-object method returns null for null
 * input and otherwise builds a new target object with every field filled in. The list overloads
 * run that single-object method on each element. The MultipleResult overload does the same for its
 * Entries and carries TotalCount across. Status is the only field that goes through a further
 * conversion call in either direction; all other fields are assigned as they are.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;

    /// <summary>
    /// extension for SubscriptionOverviewDto
    /// </summary>
    public static class SubscriptionOverviewDtoExtensions
    {
        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto ToCoreModel(this WCFInterfaces.SubscriptionOverviewDto wcfModel)
        {
            // A null input gives back null rather than throwing. The list overload depends on
            // this, so a null element in a list turns into a null element in the result.
            if (wcfModel == null)
            {
                return null;
            }

            // The object initializer and the assignments after it set the same fields that
            // ToWcfModel sets in the other direction. A field added to both DTOs must be added in
            // both methods; otherwise it keeps whatever value the new object's constructor gives
            // it.
            BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto result = new BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto
            {
                FirstName = wcfModel.FirstName,
                LastName = wcfModel.LastName,
                CreatedDate = wcfModel.CreatedDate,
                FirstActivationDate = wcfModel.FirstActivationDate,
                UserGroupId = wcfModel.UserGroupId,
                UserGroupName = wcfModel.UserGroupName,
                IsCancelled = wcfModel.IsCancelled,
                IsTrial = wcfModel.IsTrial,
                MarkForAutoRenewal = wcfModel.MarkForAutoRenewal,
                SentNotification = wcfModel.SentNotification
            };

            result.SubscriptionId = wcfModel.SubscriptionId;
            result.ServicePackageName = wcfModel.ServicePackageName;
            result.ArticleNumber = wcfModel.ArticleNumber;
            result.UserName = wcfModel.UserName;
            result.CompanyName = wcfModel.CompanyName;
            result.ConsumptionLimit = wcfModel.ConsumptionLimit;
            result.CreatedByUser = wcfModel.CreatedByUser;
            result.DistributionChannelName = wcfModel.DistributionChannelName;
            result.DealerName = wcfModel.DealerName;
            result.GracePeriodDays = wcfModel.GracePeriodDays;

            // Status is not assigned directly. It goes through a ToCoreModel extension for its own
            // type, so both sides may use different types for this field.
            result.Status = wcfModel.Status.ToCoreModel();
            result.ExpiryDate = wcfModel.ExpiryDate;
            result.ServicePackageId = wcfModel.ServicePackageId;
            result.UserId = wcfModel.UserId;
            result.StartDate = wcfModel.StartDate;
            result.RegionsIds = wcfModel.RegionsIds;

            return result;
        }

        /// <summary>
        /// mappt vom wcf-Model ins Core-Model
        /// </summary>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto> ToCoreModel(this System.Collections.Generic.IList<WCFInterfaces.SubscriptionOverviewDto> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Each element goes through the single-object ToCoreModel, and the result is a new
            // List of the same length and order. An empty input gives an empty list, and a null
            // element gives a null entry.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static WCFInterfaces.SubscriptionOverviewDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            WCFInterfaces.SubscriptionOverviewDto result = new WCFInterfaces.SubscriptionOverviewDto
            {
                FirstName = coreModel.FirstName,
                LastName = coreModel.LastName,
                CreatedDate = coreModel.CreatedDate,
                FirstActivationDate = coreModel.FirstActivationDate,
                UserGroupId = coreModel.UserGroupId,
                UserGroupName = coreModel.UserGroupName,
                IsCancelled = coreModel.IsCancelled,
                IsTrial = coreModel.IsTrial,
                MarkForAutoRenewal = coreModel.MarkForAutoRenewal,
                SentNotification = coreModel.SentNotification
            };

            result.SubscriptionId = coreModel.SubscriptionId;
            result.ServicePackageName = coreModel.ServicePackageName;
            result.ArticleNumber = coreModel.ArticleNumber;
            result.UserName = coreModel.UserName;
            result.CompanyName = coreModel.CompanyName;
            result.ConsumptionLimit = coreModel.ConsumptionLimit;
            result.CreatedByUser = coreModel.CreatedByUser;
            result.DistributionChannelName = coreModel.DistributionChannelName;
            result.DealerName = coreModel.DealerName;
            result.GracePeriodDays = coreModel.GracePeriodDays;

            // This mirrors the Status step in ToCoreModel and is the only conversion call in this
            // direction.
            result.Status = coreModel.Status.ToWcfModel();
            result.ExpiryDate = coreModel.ExpiryDate;
            result.ServicePackageId = coreModel.ServicePackageId;
            result.UserId = coreModel.UserId;
            result.StartDate = coreModel.StartDate;
            result.RegionsIds = coreModel.RegionsIds;

            return result;
        }

        /// <summary>
        /// mappt vom Core-Model ins wcf-Model
        /// </summary>
        public static System.Collections.Generic.IList<WCFInterfaces.SubscriptionOverviewDto> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Each element is mapped by the single-object ToWcfModel, so null elements stay null
            // and the order is kept.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Writes a MultipleResult from the Core-Model into a serializable wcf-Model
        /// </summary>
        /// <param name="coreModel">The coreModel</param>
        /// <returns>WCF Model</returns>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionOverviewDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // Entries is projected into an array, not a list, and must not be null, because
            // Enumerable.Select throws ArgumentNullException on a null source. TotalCount is
            // copied on its own and nothing checks it against Entries. For example, 20 entries
            // with TotalCount 350 pass through unchanged.
            WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionOverviewDto> result = new WCFInterfaces.MultipleResult<WCFInterfaces.SubscriptionOverviewDto>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };

            return result;
        }
    }
}
