/*
 * Caches rover logging events and pushes each new one to the data channel sessions allowed to see
 * it. ProcessEvent stores the event's status first and then broadcasts the event through the
 * CanReceiveData filter. A session whose handshake finishes later gets everything cached so far in
 * one message. Events sent by clients on either channel are ignored.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Caches rover logging events from the source, pushes them to sessions with the logging
    /// channel, and replays the cache to such clients after their handshake.
    /// </summary>
    public class RTDMLoggingEventProcessor : RTDMEventProcessor<RTDMLoggingEvent>
    {
        private readonly ILoggingEventEntityCache _cache;
        private readonly IRTDMClientRepository _clientRepository;

        public RTDMLoggingEventProcessor(ILoggingEventEntityCache cache, IRTDMClientRepository clientRepository)
        {
            _cache = cache;
            _clientRepository = clientRepository;
            // Every completed handshake, for any client, starts a replay attempt, which
            // CanReceiveData then filters.
            _clientRepository.HandshakeDone += SendLoggingCacheToClient;
        }

        private static bool CanReceiveData(RTDMDataChannelSession session)
        {
            // A session gets logging data only when it asked for the channel and its permissions
            // grant it; null permissions deny.
            return session.Channels.HasFlag(RTDMEventChannels.LoggingStatus)
                && session.Permissions != null
                && session.Permissions.AccessibleChannels.HasFlag(LiveViewChannels.LoggingStatus);
        }

        private void SendLoggingCacheToClient(Guid clientId)
        {
            var session = _clientRepository.GetDataSession(clientId);
            if (session == null || !CanReceiveData(session))
            {
                return;
            }

            var events = _cache.GetLoggingEvents(e => true).ToList();
            // An empty cache sends nothing.
            if (events.Count > 0)
            {
                session.Send(new RTDMLoggingCacheEvent { Events = events });
            }
        }

        public override void ProcessEvent(RTDMLoggingEvent rtdmEvent)
        {
            // The event is cached before the broadcast, so a handshake that completes afterwards
            // still replays it.
            _cache.AddLoggingEvent(rtdmEvent.RoverEventStatus);
            _clientRepository.BroadcastToDataChannelSessions(rtdmEvent, CanReceiveData);
        }

        public override void ProcessClientEvent(RTDMDataChannelSession session, RTDMLoggingEvent rtdmEvent)
        {
        }

        public override void ProcessClientEvent(RTDMControlChannelSession session, RTDMLoggingEvent rtdmEvent)
        {
        }
    }
}
