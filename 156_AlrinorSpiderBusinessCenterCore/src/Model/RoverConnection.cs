/*
 * One rover connection: connection and subscription ids, credential id and names, a user id, a
 * detailed-log flag, the start time, the rover's latitude and longitude, and the events recorded
 * for it.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Collections.Generic;

    public sealed class RoverConnection
    {
        public string ConnectionId { get; set; }

        public string SubscriptionId { get; set; }

        public int CredentialId { get; set; }

        public string Username { get; set; }

        public string CredentialUsername { get; set; }

        public int SbcUserId { get; set; }

        public bool HasDetailedConnectionLog { get; set; }

        public DateTimeOffset StartTime { get; set; }

        public double RoverLatitude { get; set; }

        public double RoverLongitude { get; set; }

        public IList<RoverConnectionEvent> Events { get; set; }
    }
}
