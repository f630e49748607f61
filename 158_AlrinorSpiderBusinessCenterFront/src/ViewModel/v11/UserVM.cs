/*
 * Carries one user's account, contact and company details, status and privileges, and optional
 * dealer, sales organization and company ids, which are null when there is no link. Properties
 * holds free-form string pairs.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	public sealed class UserVM
	{
		public int Id { get; set; }

		public string UserName { get; set; }

		public string NtripUserName { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string JobTitle { get; set; }

		public string Email { get; set; }

		public string CompanyName { get; set; }

		public string MobilePhone { get; set; }

		public UserStatusVM Status { get; set; }

		public UserPrivilegesVM Privileges { get; set; }

		public int? DealerId { get; set; }

		public int? SalesOrganizationId { get; set; }

		/// <summary>
		/// Name, FamilyName, Role, CompanyReference and ResellerShop are plain strings beside the
		/// fields above; nothing here ties Name to FirstName or FamilyName to LastName.
		/// </summary>
		public IDictionary<string, string> Properties { get; set; }

		public string Name { get; set; }

		public string FamilyName { get; set; }

		public string Role { get; set; }

		public string CompanyReference { get; set; }

		public int? CompanyId { get; set; }

		public string ResellerShop { get; set; }

		public bool Active { get; set; }
	}
}
