/*
 * Converts group subscription view records between the WCF contract type and the core model type,
 * in both directions and field by field. The single-item methods do the copying. The list
 * overloads and the paged MultipleResult overload run every element through them. A null at the
 * top level gives null back. Lifetime and Status pass through their own converters, and every
 * other member is assigned unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Both directions list the same sixteen members, so a member added to one DTO must be added to
    /// both initialisers or it stays at its default after conversion.
    /// </summary>
    public static class GroupSubscriptionViewDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.GroupSubscriptionViewDto ToCoreModel(this GroupSubscriptionViewDto wcfModel)
        {
            // A null input yields null rather than an exception, so the list overloads turn null
            // elements into null entries.
            if (wcfModel == null)
            {
                return null;
            }

            return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.GroupSubscriptionViewDto
                       {
                           Lifetime = wcfModel.Lifetime.ToCoreModel(),
                           ArticleNumber = wcfModel.ArticleNumber,
                           ServicePackageName = wcfModel.ServicePackageName,
                           CreatedByUser = wcfModel.CreatedByUser,
                           DistributionChannelName = wcfModel.DistributionChannelName,
                           DealerName = wcfModel.DealerName,
                           UserGroupName = wcfModel.UserGroupName,
                           ServicePackageId = wcfModel.ServicePackageId,
                           Status = wcfModel.Status.ToCoreModel(),
                           CreatedDate = wcfModel.CreatedDate,
                           StartDate = wcfModel.StartDate,
                           GroupSubscriptionId = wcfModel.GroupSubscriptionId,
                           FirstActivationDate = wcfModel.FirstActivationDate,
                           CreatedByUserId = wcfModel.CreatedByUserId,
                           ActivatedByUserId = wcfModel.ActivatedByUserId,
                           UserGroupId = wcfModel.UserGroupId
                       };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.GroupSubscriptionViewDto> ToCoreModel(this IList<GroupSubscriptionViewDto> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // ToList runs the projection at once, so the result is a new list that later changes
            // to wcfModels do not affect. Order is kept, and an empty list gives an empty list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static GroupSubscriptionViewDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.GroupSubscriptionViewDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            return new GroupSubscriptionViewDto
                       {
                           Lifetime = coreModel.Lifetime.ToWcfModel(),
                           ArticleNumber = coreModel.ArticleNumber,
                           ServicePackageName = coreModel.ServicePackageName,
                           CreatedByUser = coreModel.CreatedByUser,
                           DistributionChannelName = coreModel.DistributionChannelName,
                           DealerName = coreModel.DealerName,
                           UserGroupName = coreModel.UserGroupName,
                           ServicePackageId = coreModel.ServicePackageId,
                           Status = coreModel.Status.ToWcfModel(),
                           CreatedDate = coreModel.CreatedDate,
                           StartDate = coreModel.StartDate,
                           GroupSubscriptionId = coreModel.GroupSubscriptionId,
                           FirstActivationDate = coreModel.FirstActivationDate,
                           CreatedByUserId = coreModel.CreatedByUserId,
                           ActivatedByUserId = coreModel.ActivatedByUserId,
                           UserGroupId = coreModel.UserGroupId
                       };
        }

        public static IList<GroupSubscriptionViewDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.GroupSubscriptionViewDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Same as the core-side list overload: null gives null, and otherwise the result is a
            // new list built eagerly in the same order.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<GroupSubscriptionViewDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.GroupSubscriptionViewDto> coreModel)
        {
            // TotalCount is copied, not recounted, so it need not equal Entries.Length; for
            // example, 120 with 20 entries stays 120. Entries is read without a null check and
            // must be set. Null elements inside it become null through the single-item ToWcfModel.
            return coreModel == null ? null : new MultipleResult<GroupSubscriptionViewDto>
                                  {
                                      TotalCount = coreModel.TotalCount,
                                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                                  };
        }
    }
}
