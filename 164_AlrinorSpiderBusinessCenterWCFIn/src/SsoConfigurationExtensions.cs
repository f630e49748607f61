/*
 * Converts single sign-on configuration between the WCF and core SsoConfiguration classes, for
 * single objects, lists and core paged results going to WCF. All five properties are copied
 * directly in both directions, so a round trip carries the same values. A null object or list maps
 * to null.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SsoConfigurationExtensions
	{
		#region SsoConfiguration

		public static BusinessCenter.Core.Model.SsoConfiguration ToCoreModel(this WCFInterfaces.SsoConfiguration wcfModel)
		{
			if (wcfModel == null) return null;

			// Any new property on either class must be added here and in ToWcfModel, or it is left
			// at its default after conversion.
			var coreModel = new BusinessCenter.Core.Model.SsoConfiguration()
			{
				AuthorityUrl = wcfModel.AuthorityUrl,
				ClientId = wcfModel.ClientId,
				ClientSecret = wcfModel.ClientSecret,
				SsoLoginBtnOverrideValue = wcfModel.SsoLoginBtnOverrideValue,
				SyncInterval = wcfModel.SyncInterval
			};

			return coreModel;
		}

		public static IList<BusinessCenter.Core.Model.SsoConfiguration> ToCoreModel(this IList<WCFInterfaces.SsoConfiguration> wcfModels)
		{
			if (wcfModels == null) return null;

			// The output has one entry per input, in the same order, and null elements come back
			// as null entries.
			var coreModels = wcfModels.Select(m => m.ToCoreModel()).ToList();

			return coreModels;
		}

		public static WCFInterfaces.SsoConfiguration ToWcfModel(this BusinessCenter.Core.Model.SsoConfiguration coreModel)
		{
			if (coreModel == null) return null;

			var wcfModel = new WCFInterfaces.SsoConfiguration()
			{
				AuthorityUrl = coreModel.AuthorityUrl,
				ClientId = coreModel.ClientId,
				ClientSecret = coreModel.ClientSecret,
				SsoLoginBtnOverrideValue = coreModel.SsoLoginBtnOverrideValue,
				SyncInterval = coreModel.SyncInterval
			};

			return wcfModel;
		}

		public static IList<WCFInterfaces.SsoConfiguration> ToWcfModel(this IList<BusinessCenter.Core.Model.SsoConfiguration> coreModels)
		{
			if (coreModels == null) return null;

			var wcfModels = coreModels.Select(m => m.ToWcfModel()).ToList();

			return wcfModels;
		}

		public static MultipleResult<WCFInterfaces.SsoConfiguration> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SsoConfiguration> coreModel)
		{
			if (coreModel == null) return null;

			// Entries must not be null, as Select throws on a null source; TotalCount is copied
			// without being recounted.
			var wcfModel = new MultipleResult<WCFInterfaces.SsoConfiguration>()
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};

			return wcfModel;
		}

		#endregion SsoConfiguration
	}
}
