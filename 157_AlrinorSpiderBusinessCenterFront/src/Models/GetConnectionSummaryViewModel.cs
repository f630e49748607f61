using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The period (and, on the admin page, the user) whose daily connection summary is asked for.
	/// </summary>
	public sealed class GetConnectionSummaryViewModel
	{
		public string UserName { get; set; }

		public DateTimeOffset From { get; set; }

		public DateTimeOffset To { get; set; }

		public string TimeZone { get; set; }

		public RoverConnectionQuerySummaryRequest ToWcfModel() =>
			new RoverConnectionQuerySummaryRequest { From = From, To = To, TimeZone = TimeZone };
	}
}
