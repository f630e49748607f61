/*
 * Maps distribution channels between the service type and the page model; a channel without a
 * company gives a null CompanyName.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	internal static class DistributionChannelViewModelExtensions
	{
		internal static DistributionChannelViewModel ToViewModel(this DistributionChannel channel)
		{
			return new DistributionChannelViewModel
			{
				Id = channel.Id,
				Name = channel.Name,
				Description = channel.Description,
				CompanyName = channel.Company?.Name,
				SupportMail = channel.Mail,
				SupportHoline = channel.Hotline
			};
		}

		/// <summary>
		/// The company is rebuilt from its name alone, so every other Company field keeps its
		/// default value.
		/// </summary>
		internal static DistributionChannel ToDomainModel(this DistributionChannelViewModel model)
		{
			return new DistributionChannel
			{
				Id = model.Id,
				Name = model.Name,
				Description = model.Description,
				Company = new Company { Name = model.CompanyName },
				Mail = model.SupportMail,
				Hotline = model.SupportHoline
			};
		}
	}
}
