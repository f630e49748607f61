using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// Describes an rover connection (GNSS server) event attributed to a specific rover subscription with the
    /// explicit intend to be used by a human.
    /// </summary>
    public sealed class GetRoverErrorLogEventVM
    {
        /// <summary>
        /// Gets or sets the time when the containing connection started.
        /// </summary>
        public DateTimeOffset ConnectionStartTime { get; set; }

        /// <summary>
        /// Gets or sets the time when the event occured.
        /// </summary>
        public DateTimeOffset EventTime { get; set; }

        /// <summary>
        /// Gets or sets a short string describing the event.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the type of event. Values are listed in enumeration <see cref="RoverConnectionEventType"/>.
        /// </summary>
        public int EventTypeId { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether this event is relevant for now not just as a historical record.
        /// </summary>
        public bool IsRoverNotification { get; set; }

        /// <summary>
        /// Username resp. E-Mail of the user the subscription example (e.g. a rover) belongs to.
        /// </summary>
        public string ConsumerUsername { get; set; }
    }

    /// <summary>
    /// Summarizes rover connection (GNSS server) errors for a specific day.
    /// </summary>
    public sealed class GetRoverErrorLogSummaryVM
    {
        /// <summary>
        /// Gets or sets the day these errors occured in.
        /// </summary>
        public DateTimeOffset Date { get; set; }

        /// <summary>
        /// Gets or sets the number of errors that occured during the respective day.
        /// </summary>
        public uint ErrorEventCount { get; set; }
    }
}
