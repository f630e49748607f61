/*
 * Converts over-consumption results between the WCF contract and the core model. The Users list
 * goes through the OverConsumptionResultUser list mappers, and the three counts are copied
 * unchanged. Null input gives null, and the MultipleResult overload turns the core entries into an
 * array of WCF results.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class OverConsumptionResultExtensions
	{
		public static coreModel.OverConsumptionResult ToCoreModel(this OverConsumptionResult wcfModel)
		{
			if (wcfModel == null) return null;
			// A null Users list stays null, and each user is mapped one to one. The counts are not
			// derived from the list, so Users can hold, say, 3 entries while TotalCount reports a
			// different figure.
			return new coreModel.OverConsumptionResult() {
				Users = wcfModel.Users.ToCoreModel(),
				TotalCount = wcfModel.TotalCount,
				ActiveSubscriptionsCount = wcfModel.ActiveSubscriptionsCount,
				AllowedCount = wcfModel.AllowedCount,
			};
		}

		public static IList<coreModel.OverConsumptionResult> ToCoreModel(this IList<OverConsumptionResult> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static OverConsumptionResult ToWcfModel(this coreModel.OverConsumptionResult coreModel)
		{
			if (coreModel == null) return null;
			return new OverConsumptionResult() {
				Users = coreModel.Users.ToWcfModel(),
				TotalCount = coreModel.TotalCount,
				ActiveSubscriptionsCount = coreModel.ActiveSubscriptionsCount,
				AllowedCount = coreModel.AllowedCount,
			};
		}

		public static IList<OverConsumptionResult> ToWcfModel(this IList<coreModel.OverConsumptionResult> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}

    public static MultipleResult<OverConsumptionResult> ToWcfModel(this coreModel.MultipleResult<coreModel.OverConsumptionResult> coreModel)
			{
			return coreModel == null ? null : new MultipleResult<OverConsumptionResult>
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};
		}
	}
}
