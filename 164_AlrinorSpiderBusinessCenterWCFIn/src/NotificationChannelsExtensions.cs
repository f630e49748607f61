/*
 * Converts NotificationChannels values between the WCF contract and the core model in both
 * directions. Single values go by explicit cast, and lists are mapped element by element, with a
 * null list giving null.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class NotificationChannelsExtensions
	{
		public static coreModel.NotificationChannels ToCoreModel(this NotificationChannels wcfModel)
		{
			// There is no null check here; the result is whatever the explicit conversion between
			// the two types yields.
			return (coreModel.NotificationChannels)wcfModel;
		}

		public static IList<coreModel.NotificationChannels> ToCoreModel(this IList<NotificationChannels> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static NotificationChannels ToWcfModel(this coreModel.NotificationChannels coreModel)
		{
			return (NotificationChannels)coreModel;
		}

		public static IList<NotificationChannels> ToWcfModel(this IList<coreModel.NotificationChannels> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}
	}
}
