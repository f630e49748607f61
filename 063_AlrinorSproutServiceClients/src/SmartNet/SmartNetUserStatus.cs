namespace Alrinor.Sprout.Service.Clients.SmartNet
{
	/// <summary>
	/// Represents user SmartNet status.
	/// </summary>
	public class SmartNetUserStatus
	{
		/// <summary>
		/// Represents user privileges.
		/// </summary>
		public enum Privilege
		{
			/// <summary>
			/// Values are numbered explicitly because the number is what is stored or exchanged;
			/// renumbering or inserting in the middle would misread existing data.
			/// </summary>
			User = 0,
			SupportViewer = 1,
			/// <summary>
			/// Not declared as flags, so a user holds exactly one privilege; combinations cannot be
			/// expressed by OR-ing values.
			/// </summary>
			MasterAdmin = 2,
			SalesOrganizationAdministrator = 3,
			SalesOrganizationSupportViewer = 4,
			DealerAdministrator = 5,
			/// <summary>
			/// A number outside this range still deserializes into the enum, so code switching on
			/// it needs a default branch.
			/// </summary>
			DealerSupportViewer = 6
		}

		/// <summary>
		/// Gets or sets the first name.
		/// </summary>
		/// <value>
		/// The first name.
		/// </value>
		public string FirstName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether user has rinex data subscription.
		/// </summary>
		/// <value>
		///   <c>true</c> if user has rinex data subscription; otherwise, <c>false</c>.
		/// </value>
		public bool HasRinexDataSubscription { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether user has virtual rinex subscription.
		/// </summary>
		/// <value>
		///   <c>true</c> if user has virtual rinex subscription; otherwise, <c>false</c>.
		/// </value>
		public bool HasVirtualRinexSubscription { get; set; }

		/// <summary>
		/// Gets or sets the last name.
		/// </summary>
		/// <value>
		/// The last name.
		/// </value>
		public string LastName { get; set; }

		/// <summary>
		/// Gets or sets the privileges.
		/// </summary>
		/// <value>
		/// The privileges.
		/// </value>
		public Privilege Privileges { get; set; }

		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		/// <value>
		/// The user identifier.
		/// </value>
		public int UserId { get; set; }

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>
		/// The name of the user.
		/// </value>
		public string UserName { get; set; }
	}
}
