/*
 * Maps the per-user rows of an over-consumption result between the WCF contract and the core
 * model. Each direction builds a new object and copies the identity, name, date, company, dealer,
 * channel and count members as they are. Privileges is converted by its own extension method. The
 * list overloads map element by element, and the MultipleResult overload converts Entries to an
 * array while keeping TotalCount.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class OverConsumptionResultUserExtensions
	{
		public static coreModel.OverConsumptionResultUser ToCoreModel(this OverConsumptionResultUser wcfModel)
		{
			if (wcfModel == null) return null;
			// Every member except Privileges is assigned directly. A member added to one model
			// must be added to both mapping directions here, or it is dropped on the way through.
			return new coreModel.OverConsumptionResultUser() {
				Id = wcfModel.Id,
				UserName = wcfModel.UserName,
				FirstName = wcfModel.FirstName,
				LastName = wcfModel.LastName,
				RegistrationDate = wcfModel.RegistrationDate,
				Company = wcfModel.Company,
				DealerName = wcfModel.DealerName,
				DistributionChannelName = wcfModel.DistributionChannelName,
				Privileges = wcfModel.Privileges.ToCoreModel(),
				SubsCount = wcfModel.SubsCount,
				LastLogin = wcfModel.LastLogin,
				MaxSimultaneousAccess = wcfModel.MaxSimultaneousAccess,
			};
		}

		public static IList<coreModel.OverConsumptionResultUser> ToCoreModel(this IList<OverConsumptionResultUser> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static OverConsumptionResultUser ToWcfModel(this coreModel.OverConsumptionResultUser coreModel)
		{
			if (coreModel == null) return null;
			// Assigns the same twelve members as the core-side mapping above, in the same order.
			return new OverConsumptionResultUser() {
				Id = coreModel.Id,
				UserName = coreModel.UserName,
				FirstName = coreModel.FirstName,
				LastName = coreModel.LastName,
				RegistrationDate = coreModel.RegistrationDate,
				Company = coreModel.Company,
				DealerName = coreModel.DealerName,
				DistributionChannelName = coreModel.DistributionChannelName,
				Privileges = coreModel.Privileges.ToWcfModel(),
				SubsCount = coreModel.SubsCount,
				LastLogin = coreModel.LastLogin,
				MaxSimultaneousAccess = coreModel.MaxSimultaneousAccess,
			};
		}

		public static IList<OverConsumptionResultUser> ToWcfModel(this IList<coreModel.OverConsumptionResultUser> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}

    public static MultipleResult<OverConsumptionResultUser> ToWcfModel(this coreModel.MultipleResult<coreModel.OverConsumptionResultUser> coreModel)
			{
			return coreModel == null ? null : new MultipleResult<OverConsumptionResultUser>
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};
		}
	}
}
