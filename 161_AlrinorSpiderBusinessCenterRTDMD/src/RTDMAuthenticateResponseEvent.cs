/*
 * Server reply to an authentication request, carrying the result and the assigned client id.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public class RTDMAuthenticateResponseEvent : RTDMAuthenticateEvent
    {
        public RTDMAuthenticateResult Result { get; set; }

        public Guid ClientId { get; set; }
    }
}
