using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Request for querying rover connection summary for a query period.
	/// </summary>
	public class RoverConnectionQuerySummaryRequest
	{
		/// <summary>
		/// Gets or sets the lower bound of the query period (inclusive).
		/// It will be rounded down to the beginning of the day.
		/// </summary>
		public DateTimeOffset From { get; set; }

		/// <summary>
		/// Gets or sets the time zone to use when deviding connections into daily summaries and when generating
		/// dates to the response. This must be an IANA time zone name such as "Europe/Helsinki" and "America/New_York".
		/// </summary>
		public string TimeZone { get; set; }

		/// <summary>
		/// Gets or sets the upper bound of the query period (inclusive).
		/// </summary>
		public DateTimeOffset To { get; set; }
	}
}
