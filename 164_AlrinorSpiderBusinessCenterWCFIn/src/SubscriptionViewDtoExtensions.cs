/*
 * Converts subscription view records between the WCF contract type and the core model type, in
 * both directions, copying field by field. The single-object methods do the real work: they return
 * null for null input and otherwise build a new object, handing nested values to their own
 * conversion extensions. The list overloads apply the single-object method to each element. The
 * paged-result overload wraps the converted entries together with the unchanged total count. Both
 * directions copy the same set of properties, so a property added to the DTOs must be added to
 * both.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionViewDtoExtensions
    {
        /// <summary>
        /// Unqualified SubscriptionViewDto here resolves to the type in this WCFInterfaces
        /// namespace, because names in the enclosing namespace are found before the file's using
        /// directive, so the core type has to be written with its BusinessCenter.Core path.
        /// </summary>
        public static BusinessCenter.Core.Model.Dtos.SubscriptionViewDto ToCoreModel(this SubscriptionViewDto wcfModel)
        {
          if (wcfModel == null)
          {
            return (BusinessCenter.Core.Model.Dtos.SubscriptionViewDto) null;
          }
          else
          {
            // Scalar and string properties are copied as they are. QuotaCode is converted only
            // when it is non-null, while InstallationQuotaHistoryDetails and Status are always
            // passed to their own ToCoreModel extensions, so those extensions decide what happens
            // to a null. RegionsIds is assigned without conversion.
            return new BusinessCenter.Core.Model.Dtos.SubscriptionViewDto()
            {
              Remaining = wcfModel.Remaining,
              IsXposExceeded = wcfModel.IsXposExceeded,
              QuotaCode = wcfModel.QuotaCode?.ToCoreModel(),
              ExpectedArticleNumber = wcfModel.ExpectedArticleNumber,
              ExpectedUserName = wcfModel.ExpectedUserName,
              ExpectedRenewalDate = wcfModel.ExpectedRenewalDate,
              RenewalDate = wcfModel.RenewalDate,
              ExpectedSalesOrgName = wcfModel.ExpectedSalesOrgName,
              IsEnterprise = wcfModel.IsEnterprise,
              HasRtkProduct = wcfModel.HasRtkProduct,
              AlrinorSensorSerialNumber = wcfModel.AlrinorSensorSerialNumber,
              AlrinorSensorHardwareId = wcfModel.AlrinorSensorHardwareId,
              InstallationQuotaHistoryDetails = wcfModel.InstallationQuotaHistoryDetails.ToCoreModel(),
              FirstName = wcfModel.FirstName,
              LastName = wcfModel.LastName,
              CreatedDate = wcfModel.CreatedDate,
              FirstActivationDate = wcfModel.FirstActivationDate,
              UserGroupId = wcfModel.UserGroupId,
              UserGroupName = wcfModel.UserGroupName,
              IsCancelled = wcfModel.IsCancelled,
              IsTrial = wcfModel.IsTrial,
              MarkForAutoRenewal = wcfModel.MarkForAutoRenewal,
              SentNotification = wcfModel.SentNotification,
              SubscriptionId = wcfModel.SubscriptionId,
              ServicePackageName = wcfModel.ServicePackageName,
              ArticleNumber = wcfModel.ArticleNumber,
              UserName = wcfModel.UserName,
              CompanyName = wcfModel.CompanyName,
              ConsumptionLimit = wcfModel.ConsumptionLimit,
              CreatedByUser = wcfModel.CreatedByUser,
              DistributionChannelName = wcfModel.DistributionChannelName,
              DealerName = wcfModel.DealerName,
              GracePeriodDays = wcfModel.GracePeriodDays,
              Status = wcfModel.Status.ToCoreModel(),
              ExpiryDate = wcfModel.ExpiryDate,
              ServicePackageId = wcfModel.ServicePackageId,
              UserId = wcfModel.UserId,
              StartDate = wcfModel.StartDate,
              RegionsIds = wcfModel.RegionsIds
            };
          }
        }

        /// <summary>
        /// Returns null for a null list and an empty list for an empty one; otherwise it returns a
        /// new List of the same length and order. A null element maps to null, so [a, null, b]
        /// becomes [a', null, b'].
        /// </summary>
        public static IList<BusinessCenter.Core.Model.Dtos.SubscriptionViewDto> ToCoreModel(this IList<SubscriptionViewDto> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static SubscriptionViewDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.SubscriptionViewDto coreModel)
        {
          if (coreModel == null)
          {
            return (SubscriptionViewDto) null;
          }
          else
          {
            // Mirrors the ToCoreModel initializer with the same properties and the same nested
            // conversions, now through ToWcfModel. QuotaCode again goes through ?., and RegionsIds
            // is assigned without conversion.
            return new SubscriptionViewDto()
            {
              Remaining = coreModel.Remaining,
              IsXposExceeded = coreModel.IsXposExceeded,
              QuotaCode = coreModel.QuotaCode?.ToWcfModel(),
              ExpectedArticleNumber = coreModel.ExpectedArticleNumber,
              ExpectedUserName = coreModel.ExpectedUserName,
              ExpectedRenewalDate = coreModel.ExpectedRenewalDate,
              RenewalDate = coreModel.RenewalDate,
              ExpectedSalesOrgName = coreModel.ExpectedSalesOrgName,
              IsEnterprise = coreModel.IsEnterprise,
              HasRtkProduct = coreModel.HasRtkProduct,
              AlrinorSensorSerialNumber = coreModel.AlrinorSensorSerialNumber,
              AlrinorSensorHardwareId = coreModel.AlrinorSensorHardwareId,
              InstallationQuotaHistoryDetails = coreModel.InstallationQuotaHistoryDetails.ToWcfModel(),
              FirstName = coreModel.FirstName,
              LastName = coreModel.LastName,
              CreatedDate = coreModel.CreatedDate,
              FirstActivationDate = coreModel.FirstActivationDate,
              UserGroupId = coreModel.UserGroupId,
              UserGroupName = coreModel.UserGroupName,
              IsCancelled = coreModel.IsCancelled,
              IsTrial = coreModel.IsTrial,
              MarkForAutoRenewal = coreModel.MarkForAutoRenewal,
              SentNotification = coreModel.SentNotification,
              SubscriptionId = coreModel.SubscriptionId,
              ServicePackageName = coreModel.ServicePackageName,
              ArticleNumber = coreModel.ArticleNumber,
              UserName = coreModel.UserName,
              CompanyName = coreModel.CompanyName,
              ConsumptionLimit = coreModel.ConsumptionLimit,
              CreatedByUser = coreModel.CreatedByUser,
              DistributionChannelName = coreModel.DistributionChannelName,
              DealerName = coreModel.DealerName,
              GracePeriodDays = coreModel.GracePeriodDays,
              Status = coreModel.Status.ToWcfModel(),
              ExpiryDate = coreModel.ExpiryDate,
              ServicePackageId = coreModel.ServicePackageId,
              UserId = coreModel.UserId,
              StartDate = coreModel.StartDate,
              RegionsIds = coreModel.RegionsIds
            };
          }
        }

        /// <summary>
        /// Same contract as the list ToCoreModel: null stays null, order and length are kept, and
        /// null elements stay null.
        /// </summary>
        public static IList<SubscriptionViewDto> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.SubscriptionViewDto> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SubscriptionViewDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.SubscriptionViewDto> coreModel)
        {
            // Only the wrapper itself is checked for null; Entries must be non-null, because
            // Enumerable.Select throws ArgumentNullException on a null source. Entries becomes an
            // array, unlike the List returned by the list overloads. TotalCount is copied
            // unchanged, so a result with 2 entries and TotalCount 50 keeps 2 and 50.
            return coreModel == null ? null : new MultipleResult<SubscriptionViewDto>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
