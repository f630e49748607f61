using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Model for the form to create or edit rover credentials.
	/// </summary>
	public sealed class RoverCredential
	{
		/// <summary>
		/// Unique id of the user on SBC.
		/// </summary>
		public int? UserId { get; set; }

		/// <summary>
		/// User name (GPUID) that identifies each rover to SBC.
		/// </summary>
		public string SbcUserName { get; set; }

		/// <summary>
		/// NTRIP login name of the rover.
		/// </summary>
		public string NtripUserName { get; set; }

		/// <summary>
		/// NTRIP password of the rover.
		/// </summary>
		public string NtripPassword { get; set; }

		/// <summary>
		/// GPUID1 is used to linked several GPUIDs and identifying
		/// the connection as originating from the same device.
		/// </summary>
		public string GPUID1 { get; set; }

		/// <summary>
		/// GPUID2 is used to linked several GPUIDs and identifying
		/// the connection as originating from the same device.
		/// </summary>
		public string GPUID2 { get; set; }

		/// <summary>
		/// GSM mobile phone number from which a rover is permitted to initiate a call 
		/// to the server using CLIP (Calling Line Identification Presentation)
		/// </summary>
		public string DialInAuthentication { get; set; }

		/// <summary>
		/// User's IP address for network access.
		/// </summary>
		public string HostAddress { get; set; }

		/// <summary>
		/// Name of the company of the user.
		/// </summary>
		public string Company { get; set; }

		/// <summary>
		/// Status of the rover. Accounts are usually active, and just occasionally
		/// temporarily blocked.
		/// </summary>
		public UserStatus Status { get; set; }

		/// <summary>
		/// Email address of the user.
		/// </summary>
		public string EmailAddress { get; set; }

		/// <summary>
		/// User privileges so rover can be client or admin rover.
		/// </summary>
		public UserPrivileges Privileges { get; set; }
	}
}
