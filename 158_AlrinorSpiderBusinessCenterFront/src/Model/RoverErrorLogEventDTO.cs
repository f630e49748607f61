/*
 * One error log entry with connection start and event times, message, event type id, rover
 * notification flag and consumer user name.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class RoverErrorLogEventDTO
    {
        public DateTimeOffset ConnectionStartTime { get; set; }

        public DateTimeOffset EventTime { get; set; }
        
        public string Message { get; set; }

        public int EventTypeId { get; set; }

        public bool IsRoverNotification { get; set; }

        public string ConsumerUsername { get; set; }
    }
}
