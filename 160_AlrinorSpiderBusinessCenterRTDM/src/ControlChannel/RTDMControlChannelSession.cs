/*
 * A control-channel session for one client, with a fresh client id, that carries time sync and QoS
 * reporting. The host's timer calls StartTimeSynchronization, and the client's TimeResponse comes
 * back through the host into EndTimeSynchronization. The latency stored there goes out with the
 * next SendQualityOfService, together with counters read from the linked data session. On a failed
 * send, a timeout closes the session and any other error is only logged.
 */
using System;
using System.Net.WebSockets;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Microsoft.AspNetCore.Http;
using NLog;

namespace Alrinor.Spider.BusinessCenter.RTDM.ControlChannel
{
    public class RTDMControlChannelSession : RTDMChannelSessionBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Latency in whole milliseconds; it is zero until the first time response arrives.
        /// </summary>
        private uint _latency;
        private readonly IRTDMChannelEventSerializer _serializer;

        /// <summary>
        /// Link to the client's data session; QoS reporting is skipped while it is null.
        /// </summary>
        public RTDMDataChannelSession DataSession { get; set; }

        public RTDMControlChannelSession(IRTDMChannelEventSerializer serializer, HttpContext context, WebSocket webSocket) : base(context, webSocket)
        {
            _serializer = serializer;
            // A fresh id for each connection, used as the key for repository lookups.
            ClientId = Guid.NewGuid();
        }

        public void SendQualityOfService(RTDMDataProviderStatus currentStatus)
        {
            if (!IsAuthenticated || DataSession == null)
            {
                return;
            }
            // Reading the counters may reset them in the data session, and that flag is passed on
            // as Reset.
            var reset = DataSession.GetQualityOfService(out var messagesSuccess, out var messagesFailed, out var lastEventTime);
            var qosEvent = new RTDMQualityOfServiceEvent()
            {
                Latency = _latency,
                Reset = reset,
                MessagesSuccess = messagesSuccess,
                MessagesFailed = messagesFailed,
                LastEventTime = lastEventTime,
                DataProviderStatus = currentStatus
            };
            Send(qosEvent);
        }

        public void StartTimeSynchronization()
        {
            var rtdmEvent = new RTDMTimeRequestEvent();
            Send(rtdmEvent);
        }

        public void EndTimeSynchronization(RTDMTimeResponseEvent rtdmEvent, DateTime receiveTime)
        {
            // The elapsed time since the response's EventTime, minus the span from Time0 to Time1.
            // Example: 130 ms since EventTime and Time1 - Time0 = 30 ms give 100 ms, so the
            // latency below is 50.
            var duration = (receiveTime - rtdmEvent.EventTime) - (rtdmEvent.Time1 - rtdmEvent.Time0);
            // duration / 2 should be the latency
            _latency = (uint) Math.Max(0.0, duration.TotalMilliseconds) / 2;
            Log.Trace($"Client {ClientId} has a latency of {_latency}ms");
        }

        public override void NotifyRTDMEventSent(RTDMEvent rtdmEvent, RTDMSendResult e, uint sendDuration)
        {
            if (e.WasSuccessful)
            {
                return;
            }
            // A timeout closes the session, other failures are only logged, and a success does
            // nothing.
            if (e.Exception is TimeoutException)
            {
                Log.Error($"Client timeout for client {ClientId}, will disconnect client");
                Close();
            }
            else
            {
                Log.Error(e.Exception, $"Could not send RTDMEvent to Client {ClientId}");
            }
        }

        protected override byte[] SerializeRtdmEvent(RTDMEvent rtdmEvent)
        {
            return _serializer.SerializeForControlChannel(rtdmEvent);
        }
    }
}
