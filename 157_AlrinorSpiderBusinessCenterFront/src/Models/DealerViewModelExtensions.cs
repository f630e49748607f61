/*
 * Maps dealers between the service type and the page model. The add and edit DTOs are filled by
 * the shared Fill, and the edit one also takes the Id.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	internal static class DealerViewModelExtensions
	{
		internal static DealerViewModel ToViewModel(this Dealer dealer)
		{
			// A null list becomes empty, so the joins give empty strings. Companies (1, A, N1) and
			// (2, B, N2) give ids 1 and 2, names "A, B", numbers "N1, N2" and a two-line tooltip,
			// "N1 A" then "N2 B".
			var companies = dealer.SoldToCompanies ?? Array.Empty<Company>();
			return new DealerViewModel
			{
				Id = dealer.Id,
				Name = dealer.Name,
				Description = dealer.Description,
				SoldToCompanies = companies.Select(c => c.Id).ToArray(),
				SoldToCompanyName = string.Join(", ", companies.Select(c => c.Name)),
				SoldToCompanyNumber = string.Join(", ", companies.Select(c => c.Number)),
				SoldToCompanyToolTip = string.Join(Environment.NewLine, companies.Select(c => c.Number + " " + c.Name)),
				DistributionChannelName = dealer.DistributionChannel?.Name,
				DistributionChannelId = dealer.DistributionChannel?.Id ?? 0,
				SupportMail = dealer.Mail,
				SupportHoline = dealer.Hotline
			};
		}

		internal static DealerAddDto ToDomainAddModel(this DealerViewModel model) => Fill(new DealerAddDto(), model);

		internal static DealerEditDto ToDomainEditModel(this DealerViewModel model)
		{
			var dto = Fill(new DealerEditDto(), model);
			dto.Id = model.Id;
			return dto;
		}

		/// <summary>
		/// The constraint lets one method fill both DTOs; a null id array is sent as empty.
		/// </summary>
		private static T Fill<T>(T dto, DealerViewModel model) where T : DealerAddDto
		{
			dto.Name = model.Name;
			dto.Description = model.Description;
			dto.DistributionChannelId = model.DistributionChannelId;
			dto.Mail = model.SupportMail;
			dto.Hotline = model.SupportHoline;
			dto.SoldToCompanies = model.SoldToCompanies ?? Array.Empty<int>();
			return dto;
		}
	}
}
