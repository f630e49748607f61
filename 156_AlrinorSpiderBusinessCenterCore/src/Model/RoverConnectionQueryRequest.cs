using System;
using System.ComponentModel;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Request for querying rover connections for a query period.
	/// </summary>
	public sealed class RoverConnectionQueryRequest
	{
		/// <summary>
		/// Gets or sets the lower bound of the query period (inclusive).
		/// </summary>
		public DateTimeOffset From { get; set; }

		/// <summary>
		/// Gets or sets the upper bound of the query period (inclusive).
		/// </summary>
		public DateTimeOffset To { get; set; }

		/// <summary>
		/// Gets or sets an array of network server domain names to query. Please note
		/// that sites and consumers on different networks can have identical identifiers.
		/// Thus, only events in the selected networks will be included in the results.
		/// </summary>
		public string[] NetworkServerHostnames { get; set; }
		/// <summary>
		/// Gets or sets an array of raw error log event type identifiers to filter the
		/// returned rover connections with. If provided, only connections where these
		/// error event types are present are included in the response.
		/// </summary>
		public int[] EventTypes { get; set; }

		/// <summary>
		/// Gets or sets whether the response should only include rover connections
		/// that have error log events in them.
		/// </summary>
		public bool OnlyErrorEventTypes { get; set; }

		/// <summary>
		/// Gets or sets the index of the result set to begin querying document from for paging.
		/// </summary>
		[DefaultValue(0)]
		public int Offset { get; set; }

		/// <summary>
		/// Gets or sets the maximum number of query result documents to return.
		/// </summary>
		[DefaultValue(int.MaxValue)]
		public int Limit { get; set; }

		/// <summary>
		/// Sets the same values the DefaultValue attributes advertise, so that a request built in
		/// code gets offset 0 and an effectively unbounded limit. Those attributes only describe
		/// defaults and assign nothing.
		/// </summary>
		public RoverConnectionQueryRequest()
		{
			// Paging starts at the first matching document unless the caller moves it.
			this.Offset = 0;
			// int.MaxValue means no practical cap, so all matches come back unless the caller sets
			// a smaller window.
			this.Limit = int.MaxValue;
		}
	}
}
