/*
 * One timed event in a rover connection, typed by EventTypeId, with fields for the target
 * coordinate system, grid, disconnect time, distance, client host info, rejected clients, device
 * token and rover count.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    public sealed class RoverConnectionEvent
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
