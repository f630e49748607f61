/*
 * Carries a sales organization's id, name, description, company name, mail and hotline for
 * display.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	public sealed class SalesOrgVM
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string CompanyName { get; set; }

		public string Mail { get; set; }

		public string Hotline { get; set; }
	}
}
