/*
 * One row of a rover status log: the event time and connection start time, a description, the
 * connection id, the user name, and whether a detailed connection log exists.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class RoverStatusLogViewModel
    {
        public DateTimeOffset EventTime { get; internal set; }

        public DateTimeOffset ConnectionStartTime { get; internal set; }

        public string StatusLogDescription { get; set; }

        public string ConnectionId { get; set; }

        public bool HasDetailedConnectionLog { get; set; }

        public string UserName { get; set; }
    }
}
