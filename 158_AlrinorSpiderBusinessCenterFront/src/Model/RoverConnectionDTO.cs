/*
 * One rover connection: its id, start time, subscription, user names, user id, rover position and
 * events. LogEventMessageHelper reads the user names, user id and coordinates from it when
 * formatting event messages.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class RoverConnectionDTO
    {
        [Required]
        public string ConnectionId { get; set; }

        public DateTimeOffset StartTime { get; set; }

        public string SubscriptionId { get; set; }

        public string Username { get; set; }

        public string CredentialUsername { get; set; }

        public int SbcUserId { get; set; }

        public double RoverLongitude { get; set; }

        public double RoverLatitude { get; set; }

        public RoverConnectionEventDTO[] Events { get; set; }
    }
}
