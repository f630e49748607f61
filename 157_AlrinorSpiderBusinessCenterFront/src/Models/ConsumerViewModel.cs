using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// One enterprise consumer as the consumers grid sends and shows it.
	/// </summary>
	public sealed class ConsumerViewModel
	{
		public int Id { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		public string EmailAddress { get; set; }

		public string NtripUserName { get; set; }

		public string NtripPassword { get; set; }
	}
}
