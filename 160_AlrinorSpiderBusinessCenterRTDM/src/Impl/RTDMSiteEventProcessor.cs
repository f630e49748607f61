/*
 * Passes site satellite status from the source to data-channel clients that subscribe to
 * SiteStatus and hold NetworkProcessingStatus permission. Each incoming event updates the shared
 * site cache first. Updates are broadcast as the fixing status the cache returns for that site,
 * and removals are turned into network fixing status remove events. The same remove event is built
 * when the cache drops a site by itself. A client finishing its handshake gets the whole cache in
 * one RTDMSiteCacheEvent, and site events sent by clients are ignored.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    public class RTDMSiteEventProcessor : RTDMEventProcessor<RTDMSiteEvent>
    {
        private readonly IRTDMSiteSatStatusCache _siteSatStatusCache;
        private readonly IRTDMClientRepository _clientRepository;

        public RTDMSiteEventProcessor(IRTDMSiteSatStatusCache siteSatStatusCache, IRTDMClientRepository clientRepository)
        {
            _siteSatStatusCache = siteSatStatusCache;
            _siteSatStatusCache.SiteCleanedFromCache += OnSiteCleanedFromCache;

            _clientRepository = clientRepository;
            _clientRepository.HandshakeDone += SendSiteCacheToClient;
        }

        /// <summary>
        /// Runs when the cache drops a site. Event time, site id, site server id and host name are
        /// copied from the dropped update event into the remove event.
        /// </summary>
        private void OnSiteCleanedFromCache(RTDMSiteSatelliteStatusUpdateEvent updateEvent)
        {
            var satelliteStatusRemoveEvent = new RTDMSiteNetworkFixingStatusRemoveEvent
            {
                EventTime = updateEvent.EventTime,
                SiteId = updateEvent.SiteId,
                SiteServerId = updateEvent.SiteServerId,
                NetworkServerHostName = updateEvent.NetworkServerHostName
            };
           
            _clientRepository.BroadcastToDataChannelSessions(satelliteStatusRemoveEvent, CanReceiveData);
        }

        /// <summary>
        /// Unlike the rover snapshot, no per-site filtering applies: a client passing the session
        /// check gets every cached fixing state. Nothing is sent when the cache is empty.
        /// </summary>
        private void SendSiteCacheToClient(Guid clientId)
        {
            var dataChannelSession = _clientRepository.GetDataSession(clientId);
            if (dataChannelSession != null && CanReceiveData(dataChannelSession))
            {
                var fixingStates = _siteSatStatusCache.FixingStates.Cast<RTDMEvent>().ToList();

                if (fixingStates.Count <= 0)
                {
                    return;
                }
                
                var cacheEvent = new RTDMSiteCacheEvent
                {
                    Events = fixingStates
                };

                dataChannelSession.Send(cacheEvent);
            }
        }

        public override void ProcessEvent(RTDMSiteEvent rtdmEvent)
        {
            // update site cache
            _siteSatStatusCache.UpdateSite(rtdmEvent);

            // Site event types other than the two handled here only change the cache.
            switch (rtdmEvent)
            {
                case RTDMSiteSatelliteStatusUpdateEvent updateEvent:
                    // When the cache returns null for this update, no broadcast is made.
                    var event2Send = _siteSatStatusCache.GetFixingStatusForSite(updateEvent);
                    
                    if (event2Send != null)
                    {
                        _clientRepository.BroadcastToDataChannelSessions(event2Send, CanReceiveData);
                    }
                    break;
                case RTDMSiteSatelliteStatusRemoveEvent _:
                    var satelliteStatusRemoveEvent = new RTDMSiteNetworkFixingStatusRemoveEvent
                    {
                        EventTime = rtdmEvent.EventTime,
                        SiteId = rtdmEvent.SiteId,
                        SiteServerId = rtdmEvent.SiteServerId,
                        NetworkServerHostName = rtdmEvent.NetworkServerHostName
                    };
                    _clientRepository.BroadcastToDataChannelSessions(satelliteStatusRemoveEvent, CanReceiveData);
                    break;
            }
        }

        /// <summary>
        /// A session must pass both the subscription check and the permission check. Neither check
        /// looks at the site itself, so a session that qualifies receives every site.
        /// </summary>
        private static bool CanReceiveData(RTDMDataChannelSession dataChannelSession)
        {
            if (!dataChannelSession.Channels.HasFlag(RTDMEventChannels.SiteStatus))
            {
                return false;
            }

            return CanReceiveData(dataChannelSession.Permissions);
        }

        /// <summary>
        /// Null permissions count as no access.
        /// </summary>
        private static bool CanReceiveData(LiveViewPermissions credentials)
        {
            if (credentials == null || !credentials.AccessibleChannels.HasFlag(LiveViewChannels.NetworkProcessingStatus))
            {
                return false;
            }

            return true;
        }

        public override void ProcessClientEvent(RTDMDataChannelSession session, RTDMSiteEvent rtdmEvent)
        {
            // We ignore them, this is one way
        }

        public override void ProcessClientEvent(RTDMControlChannelSession session, RTDMSiteEvent rtdmEvent)
        {
            // We ignore them, this is one way
        }
    }
}
