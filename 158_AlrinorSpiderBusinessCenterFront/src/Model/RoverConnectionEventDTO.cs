/*
 * One event within a rover connection. EventTypeId chooses how LogEventMessageHelper formats the
 * message, and the other fields fill its placeholders, such as RoverCount, Distance or
 * DeviceToken.
 */
using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class RoverConnectionEventDTO
    {
        public DateTimeOffset Time { get; set; }

        public int EventTypeId { get; set; }

        public string TargetCoordinateSystemName { get; set; }

        public int TargetCoordinateSystemId { get; set; }

        public int GridId { get; set; }

        public int DisconnectTime { get; set; }

        public int Distance { get; set; }

        public string RoverClientHostInfo { get; set; }

        public string RejectedClients { get; set; }

        public string DeviceToken { get; set; }

        public int RoverCount { get; set; }
    }
}
