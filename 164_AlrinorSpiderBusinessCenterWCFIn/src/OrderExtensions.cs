/*
 * Maps orders between the WCF contract and the core model. Scalar members are copied, and the
 * sold-to and operating companies, the assigned sensor and the quota are converted by their own
 * extension methods. The two directions differ, because only the core side gets a QuotaCountModel.
 * The list and MultipleResult overloads pass null through and convert each entry in turn.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class OrderExtensions
	{
		public static coreModel.Order ToCoreModel(this Order wcfModel)
		{
			if (wcfModel == null) return null;
			// Object initializer members are assigned in the order written, so QuotaCountModel is
			// in place before QuotaCount is set; keep these two lines in this order.
			return new coreModel.Order() {
				Id = wcfModel.Id,
				OrderNumber = wcfModel.OrderNumber,
				ArticleNumber = wcfModel.ArticleNumber,
				Text = wcfModel.Text,
				Reference = wcfModel.Reference,
				ExpiryDate = wcfModel.ExpiryDate,
				GracePeriodDays = wcfModel.GracePeriodDays,
				IsCancelled = wcfModel.IsCancelled,
				IsTrial = wcfModel.IsTrial,
				QuotaCountModel = new coreModel.QuotaCount(), // QuotaCount is stored in it
				QuotaCount = wcfModel.QuotaCount,
				DistributionChannelId = wcfModel.DistributionChannelId,
				SoldToCompany = wcfModel.SoldToCompany.ToCoreModel(),
				OperatingCompany = wcfModel.OperatingCompany.ToCoreModel(),
				AssignedAlrinorSensor = wcfModel.AssignedAlrinorSensor.ToCoreModel(),
				Quota = wcfModel.Quota.ToCoreModel(),
			};
		}

		public static IList<coreModel.Order> ToCoreModel(this IList<Order> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static Order ToWcfModel(this coreModel.Order coreModel)
		{
			if (coreModel == null) return null;
			// The WCF order carries only QuotaCount. Nested members are converted by their
			// extension methods, which are still called when the member is null.
			return new Order() {
				Id = coreModel.Id,
				OrderNumber = coreModel.OrderNumber,
				ArticleNumber = coreModel.ArticleNumber,
				Text = coreModel.Text,
				Reference = coreModel.Reference,
				ExpiryDate = coreModel.ExpiryDate,
				GracePeriodDays = coreModel.GracePeriodDays,
				IsCancelled = coreModel.IsCancelled,
				IsTrial = coreModel.IsTrial,
				QuotaCount = coreModel.QuotaCount,
				DistributionChannelId = coreModel.DistributionChannelId,
				SoldToCompany = coreModel.SoldToCompany.ToWcfModel(),
				OperatingCompany = coreModel.OperatingCompany.ToWcfModel(),
				AssignedAlrinorSensor = coreModel.AssignedAlrinorSensor.ToWcfModel(),
				Quota = coreModel.Quota.ToWcfModel(),
			};
		}

		public static IList<Order> ToWcfModel(this IList<coreModel.Order> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}

    public static MultipleResult<Order> ToWcfModel(this coreModel.MultipleResult<coreModel.Order> coreModel)
			{
			// TotalCount is passed on unchanged.
			return coreModel == null ? null : new MultipleResult<Order>
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};
		}
	}
}
