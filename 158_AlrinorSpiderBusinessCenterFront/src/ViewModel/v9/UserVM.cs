/*
 * Carries one user's account, contact and company details with status, privileges, GNSS settings
 * and owner. It also holds login and expiry times, the last action, role, authentication mode, a
 * set of grant flags and whether the password must be changed. The nullable times stay null when
 * no value is known.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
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

		public IDictionary<string, string> Properties { get; set; }

		public int UserId { get; set; }

		public DateTime Created { get; set; }

		public UserGnssVM Gnss { get; set; }

		public OwnerVM Owner { get; set; }

		public DateTime? LastLogonTime { get; set; }

		public DateTime? LastActionTime { get; set; }

		public LastActionTypeVM LastActionType { get; set; }

		public DateTime? ExpiryTime { get; set; }

		public string Organization { get; set; }

		/// <summary>
		/// Password is carried as a plain string property like the other fields.
		/// </summary>
		public string Password { get; set; }

		public UserRoleVM Role { get; set; }

		public AuthenticationModeVM AuthenticationMode { get; set; }

		/// <summary>
		/// Each Grant flag and AlertIfBelowLimit is a separate boolean; nothing in this class makes
		/// one depend on another.
		/// </summary>
		public bool AlertIfBelowLimit { get; set; }

		public bool GrantListAccess { get; set; }

		public bool GrantDownloadAccess { get; set; }

		public bool GrantSubscriptionView { get; set; }

		public bool GrantSubscriptionCreation { get; set; }

		public bool GrantGeoFenceCreation { get; set; }

		public bool GrantSubscriptionManagement { get; set; }

		public string BreakReason { get; set; }

		public bool PasswordMustBeChanged { get; set; }
	}
}
