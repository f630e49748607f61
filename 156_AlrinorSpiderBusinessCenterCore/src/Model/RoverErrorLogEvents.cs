using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Represents error log event that either occurred on the rover, or on the site the rover is
	/// connected to.
	/// </summary>
	public class RoverErrorLogEvent
	{
		/// <summary>
		/// Gets or sets the start time of the connection where the event is.
		/// </summary>
		public DateTimeOffset ConnectionStartTime { get; set; }
		/// <summary>
		/// Gets or sets the exact time this event occurred.
		/// </summary>
		public DateTimeOffset EventTime { get; set; }

		/// <summary>
		/// Gets or sets the raw type identifier of this error log event. Can be looked up from
		/// the client's knowledge base that has a mapping of these identifiers to the lower level error or
		/// event codes shown to end users.
		/// </summary>
		public int EventTypeId { get; set; }

		/// <summary>
		/// Gets or sets the original error log or event log message text sent by the rover or site. 
		/// Note that this is the raw message and should always be processed by the client such as
		/// resolving its human readable error code and substituting placeholders with the site and 
		/// rover details.
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// True if this is an error log event received from the rover.
		/// False if this is an error log event received from the site the rover was connected to.
		/// </summary>
		public bool IsRoverNotification { get; set; }

		/// <summary>
		/// Gets or sets the Consumer Username associated with the event.
		/// </summary>
		public string ConsumerUsername { get; set; }
	}

	/// <summary>
	/// Request for a collection of transformed error log events within the specified period.
	/// </summary>
	public class RoverErrorLogEventsRequest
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
		/// Gets or sets the BCP 47 language correctional value to use when translating the
		/// internal event identifiers into human readable messages.
		/// </summary>
		public string Language { get; set; }
	}

	/// <summary>
	/// Collection of transformed error log events that occurred within the query period requested.
	/// </summary>
	public class RoverErrorLogEventsResponse
	{
		/// <summary>
		/// Gets or sets the events retrieved from the service for the given period.
		/// </summary>
		public IList<RoverErrorLogEvent> Events = new List<RoverErrorLogEvent>();
	}
}
