using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Daily summary of rover usage for a single given date.
	/// </summary>
	public sealed class RoverConnectionQuerySummaryResponseDay
	{
		/// <summary>
		/// Gets or sets the date where this summary applies. Only the date part of this unix timestamp is guaranteed
		/// to be valid.
		/// </summary>
		public DateTimeOffset Date { get; set; }

		/// <summary>
		/// Gets or sets the total duration of all services provided to avaliable consumers on this date.
		/// </summary>
		/// <remarks>
		/// Note that this time span represents the total service time, that is, total sum of all connections' durations to clients,
		/// in contrast to e.g. wall clock time.
		/// </remarks>
		public TimeSpan ConnectionDuration { get; set; }

		/// <summary>
		/// Gets or sets the number of connections that contained error log events on this date.
		/// </summary>
		public uint ErrorEventCount { get; set; }
	}
}
