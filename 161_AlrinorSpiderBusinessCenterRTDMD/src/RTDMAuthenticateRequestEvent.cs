/*
 * Authentication request; carries credentials on the control channel and the server-assigned
 * client id on the data channel.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public class RTDMAuthenticateRequestEvent : RTDMAuthenticateEvent
    {
        public Guid ClientId { get; set; }

        public string Credentials { get; set; }

        public RTDMEventChannels Channels { get; set; }
    }
}
