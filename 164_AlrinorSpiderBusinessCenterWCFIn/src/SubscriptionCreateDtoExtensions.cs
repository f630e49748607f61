/*
 * Converts the data for creating a subscription between the WCF and core models. The single-object
 * converters copy ids, dates and region ids as they are and convert Status with its own
 * ToCoreModel or ToWcfModel extension. Lists and the core-to-WCF MultipleResult map each element
 * through these converters. SubscriptionDtoBaseExtensions sends its create case here, so this
 * class also handles create DTOs reached through a base-typed list.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SubscriptionCreateDtoExtensions
	{

		public static BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto ToCoreModel(this WCFInterfaces.SubscriptionCreateDto wcfModel)
		{
			if (wcfModel == null)
				return null;

			BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto m = new BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto();
			m.SubscriptionId = wcfModel.SubscriptionId;
			m.UserGroupId = wcfModel.UserGroupId;
			// Status is the only member passed through a conversion call; the other members are
			// assigned directly.
			m.Status = wcfModel.Status.ToCoreModel();
			m.ExpiryDate = wcfModel.ExpiryDate;
			m.ServicePackageId = wcfModel.ServicePackageId;
			m.UserId = wcfModel.UserId;
			m.StartDate = wcfModel.StartDate;
			// RegionsIds is assigned as it is, not converted, so it keeps exactly what the WCF
			// object held.
			m.RegionsIds = wcfModel.RegionsIds;
			return m;
		}

		public static IList<BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto> ToCoreModel(this IList<WCFInterfaces.SubscriptionCreateDto> wcfModels)
		{
			if (wcfModels == null)
				return null;

			return wcfModels.Select(m=>m.ToCoreModel()).ToList();
		}

		/// <summary>
		/// Must set the same eight members as the inbound method. A member left out here would be
		/// lost on the way back out through the WCF type.
		/// </summary>
		public static WCFInterfaces.SubscriptionCreateDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto coreModel)
		{
			if (coreModel == null)
				return null;

			WCFInterfaces.SubscriptionCreateDto m = new WCFInterfaces.SubscriptionCreateDto();
			m.SubscriptionId = coreModel.SubscriptionId;
			m.UserGroupId = coreModel.UserGroupId;
			m.Status = coreModel.Status.ToWcfModel();
			m.ExpiryDate = coreModel.ExpiryDate;
			m.ServicePackageId = coreModel.ServicePackageId;
			m.UserId = coreModel.UserId;
			m.StartDate = coreModel.StartDate;
			m.RegionsIds = coreModel.RegionsIds;
			return m;
		}

		public static IList<WCFInterfaces.SubscriptionCreateDto> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto> coreModels)
		{
            if (coreModels == null)
				return null;

			return coreModels.Select(m=>m.ToWcfModel()).ToList();
		}

        /// <summary>
        /// Entries must be non-null. TotalCount is carried over unchanged, and Entries becomes an
        /// array.
        /// </summary>
        public static MultipleResult<WCFInterfaces.SubscriptionCreateDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<WCFInterfaces.SubscriptionCreateDto>
                             {
                                 TotalCount = coreModel.TotalCount,
                                 Entries =
                                     coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                             };
        }
    }
}
