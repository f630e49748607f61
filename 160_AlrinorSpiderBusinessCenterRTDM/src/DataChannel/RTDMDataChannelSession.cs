/*
 * A data-channel session that counts successful and failed sends and records the time of the last
 * success; the control session reads these for its QoS report. Only GetQualityOfService resets the
 * counters, and only once either of them reaches the limit. A send timeout closes the session
 * instead of counting as a failure.
 */
using System;
using System.Dynamic;
using System.Net.WebSockets;

using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.RTDM.DataChannel
{
    public class RTDMDataChannelSession : RTDMChannelSessionBase
    {
        private readonly IRTDMChannelEventSerializer _serializer;
        /// <summary>
        /// When either counter reaches this value, both are reset on the next QoS read, well below
        /// the uint maximum of 4294967295.
        /// </summary>
        private const uint ResetLimit = 4150000000u;
        private uint _messageCount = 0;
        private DateTime _lastEventTime;
        private uint _maxSendDuration = 0;
        private uint _failCount = 0;

        public RTDMControlChannelSession ControlSession { get; set; }

        public RTDMEventChannels Channels { get; set; }

        public LiveViewPermissions Permissions { get; set; }

        public RTDMDataChannelSession(IRTDMChannelEventSerializer serializer, HttpContext context, WebSocket webSocket) : base(context, webSocket)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Returns the values from before any reset, so the report still carries the final counts,
        /// and true tells the reader that the next values start from zero. Example: 4150000000
        /// successes are returned, then both counters drop to 0.
        /// </summary>
        public bool GetQualityOfService(out uint messagesSuccess, out uint messagesFailed, out DateTime lastEventTime)
        {
            messagesSuccess = _messageCount;
            messagesFailed = _failCount;
            lastEventTime = _lastEventTime;

            if (messagesSuccess >= ResetLimit || messagesFailed >= ResetLimit)
            {
                _messageCount = 0;
                _failCount = 0;

                return true;
            }

            return false;
        }

        public override void NotifyRTDMEventSent(RTDMEvent rtdmEvent, RTDMSendResult e, uint sendDuration)
        {
            if (e.WasSuccessful)
            {
                _lastEventTime = DateTime.UtcNow;
                // Keeps the longest successful send duration seen.
                if (_maxSendDuration < sendDuration)
                {
                    _maxSendDuration = sendDuration;
                }
                _messageCount++;
            }
            else if (e.Exception is TimeoutException)
            {
                // A timeout closes the session and is not added to _failCount.
                Close();
            }
            else
            {
                _failCount++;
            }
        }

        protected override byte[] SerializeRtdmEvent(RTDMEvent rtdmEvent)
        {
            return _serializer.SerializeForDataChannel(rtdmEvent);
        }
    }
}
