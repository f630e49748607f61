/*
 * Adds to UserDTO the settable fields that the user lists read. It also adds read-only aliases
 * that return other members of the partial class under the names those lists expect.
 */
using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
	/// <summary>
	/// The fields that the v9 and v11 user lists read; the names that they read for fields the
	/// repository sets under other names return those fields.
	/// </summary>
	public sealed partial class UserDTO
	{
		/// <summary>
		/// UserId only mirrors Id and has no setter, so a changed id must be written to Id.
		/// </summary>
		public int UserId => Id;

		public DateTime Created { get; set; }

		public UserGnssDTO Gnss { get; set; }

		public string Owner { get; set; }

		public DateTime? LastLogonTime { get; set; }

		public DateTime? LastActionTime { get; set; }

		public string LastActionType { get; set; }

		public DateTime? ExpiryTime { get; set; }

		public string Organization { get; set; }

		public string Password { get; set; }

		/// <summary>
		/// Role is recomputed from Privileges on each read as the name text of that value, so it
		/// follows Privileges and cannot be set on its own.
		/// </summary>
		public string Role => Privileges.ToString();

		public string AuthenticationMode { get; set; }

		public bool AlertIfBelowLimit { get; set; }

		public bool GrantListAccess { get; set; }

		public bool GrantDownloadAccess { get; set; }

		public bool GrantSubscriptionView { get; set; }

		public bool GrantSubscriptionCreation { get; set; }

		public bool GrantGeoFenceCreation { get; set; }

		public bool GrantSubscriptionManagement { get; set; }

		public string BreakReason { get; set; }

		public bool PasswordMustBeChanged { get; set; }

		/// <summary>
		/// Name, Surname and CompanyRef only forward to FirstName, LastName and CompanyName.
		/// </summary>
		public string Name => FirstName;

		public string Surname => LastName;

		public string CompanyRef => CompanyName;

		public int? CompanyId { get; set; }

		public string ResellerShop { get; set; }

		/// <summary>
		/// True only when Status equals UserStatus.Active, and false for any other status.
		/// </summary>
		public bool Active => Status == UserStatus.Active;
	}
}
