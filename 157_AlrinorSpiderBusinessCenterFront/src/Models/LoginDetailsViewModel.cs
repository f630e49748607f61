namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The mobile page with the signed-in user's NTRIP login and caster.
	/// </summary>
	public sealed class LoginDetailsViewModel
	{
		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string NtripUserName { get; set; }

		public string NtripPassword { get; set; }

		public string NtripCasterHostName { get; set; }

		public string NtripCasterPort { get; set; }
	}
}
