/*
 * Carries one dealer's id, name, description, sales organization id, mail and hotline, and the
 * names of its sold-to companies.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	public sealed class DealerVM
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public int SalesOrgId { get; set; }

		public string Mail { get; set; }

		public string Hotline { get; set; }

		public IList<string> SoldToCompaniesNames { get; set; }
	}
}
