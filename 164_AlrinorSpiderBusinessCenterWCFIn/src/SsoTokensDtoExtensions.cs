/*
 * Converts SSO token records between the WCF and core SsoTokensDto classes, singly, as lists and,
 * for core paged results, toward WCF. SsoLink and the two tokens are copied as they are, while
 * SsoUserStatus goes through its own conversion method in each direction. Null objects and lists
 * map to null.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SsoTokensDtoExtensions
	{
		#region SsoTokensDto

		public static BusinessCenter.Core.Model.SsoTokensDto ToCoreModel(this WCFInterfaces.SsoTokensDto wcfModel)
		{
			if (wcfModel == null) return null;

			var coreModel = new BusinessCenter.Core.Model.SsoTokensDto()
			{
				SsoLink = wcfModel.SsoLink,
				AccessToken = wcfModel.AccessToken,
				RefreshToken = wcfModel.RefreshToken,
				SsoUserStatus = wcfModel.SsoUserStatus.ToCoreModel()
			};

			return coreModel;
		}

		public static IList<BusinessCenter.Core.Model.SsoTokensDto> ToCoreModel(this IList<WCFInterfaces.SsoTokensDto> wcfModels)
		{
			if (wcfModels == null) return null;

			var coreModels = wcfModels.Select(m => m.ToCoreModel()).ToList();

			return coreModels;
		}

		public static WCFInterfaces.SsoTokensDto ToWcfModel(this BusinessCenter.Core.Model.SsoTokensDto coreModel)
		{
			if (coreModel == null) return null;

			var wcfModel = new WCFInterfaces.SsoTokensDto()
			{
				SsoLink = coreModel.SsoLink,
				AccessToken = coreModel.AccessToken,
				RefreshToken = coreModel.RefreshToken,
				SsoUserStatus = coreModel.SsoUserStatus.ToWcfModel()
			};

			return wcfModel;
		}

		public static IList<WCFInterfaces.SsoTokensDto> ToWcfModel(this IList<BusinessCenter.Core.Model.SsoTokensDto> coreModels)
		{
			if (coreModels == null) return null;

			// A new list is built that keeps order and count, and null elements stay null.
			var wcfModels = coreModels.Select(m => m.ToWcfModel()).ToList();

			return wcfModels;
		}

		public static MultipleResult<WCFInterfaces.SsoTokensDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SsoTokensDto> coreModel)
		{
			if (coreModel == null) return null;

			// Entries must not be null, as Select throws on a null source; TotalCount is copied
			// without being recounted.
			var wcfModel = new MultipleResult<WCFInterfaces.SsoTokensDto>()
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};

			return wcfModel;
		}

		#endregion SsoTokensDto
	}
}
