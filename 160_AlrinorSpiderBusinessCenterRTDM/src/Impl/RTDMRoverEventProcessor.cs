/*
 * Relays rover status events from the data source to data-channel clients and forwards a small set
 * of client requests back to the source. ProcessEvent first stores each incoming event in the
 * shared rover cache. It then hands the event to BroadcastToDataChannelSessions, with the
 * CanReceiveData chain as the session filter: channel subscription, live-view rover permission,
 * event type, and a repository check on the rover and credential user names. A client that
 * finishes its handshake gets one RTDMRoverCacheEvent with the cached rovers it may see. When the
 * cache drops a rover on timeout, a synthetic connection-end event is fed back through
 * ProcessEvent.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.Communication.DataDispatcher;
using ILogger = NLog.ILogger;
using LogManager = NLog.LogManager;
using Logger = NLog.Logger;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    public class RTDMRoverEventProcessor : RTDMEventProcessor<RTDMRoverEvent>
    {
        private readonly IRTDMRoverStatusCache _roverCache;
        private readonly IRTDMClientRepository _clientRepository;
        private readonly IRTDMDataSource _dataSource;

        /// <summary>
        /// Subscribes to the repository's handshake event and the cache's cleanup event; the shown
        /// code never unsubscribes from either.
        /// </summary>
        public RTDMRoverEventProcessor(IRTDMRoverStatusCache roverCache, IRTDMClientRepository clientRepository, IRTDMDataSource dataSource)
        {
            _dataSource = dataSource;
            _clientRepository = clientRepository;
            _clientRepository.HandshakeDone += SendRoverCacheToClient;
            _roverCache = roverCache;
            _roverCache.RoverCleanedFromCache += e => SimulateRoverConnectionEnd(e);
        }

        /// <summary>
        /// Runs when a client's handshake completes. Clients with no data session, or without a
        /// RoverStatus subscription, get nothing. The rest get only the rovers they may see, judged
        /// by the live-view permissions the repository returns for the client id rather than the
        /// session's own permissions. If no rover qualifies, no message is sent.
        /// </summary>
        private void SendRoverCacheToClient(Guid clientId)
        {
            var dataChannel = _clientRepository.GetDataSession(clientId);
            if (dataChannel == null || !dataChannel.Channels.HasFlag(RTDMEventChannels.RoverStatus))
            {
                return;
            }

            // IsAuthenticated is checked again for every cached rover, so an unauthenticated
            // client filters out all of them and the method returns before sending.
            var rovers = _roverCache.Rovers
                .Where(r => _clientRepository.IsAuthenticated(clientId) && CanReceiveData(clientId, r))
                .Cast<RTDMEvent>().ToList();
            
            if (rovers.Count <= 0)
            {
                return;
            }
            
            var cacheEvent = new RTDMRoverCacheEvent
            {
                Events = rovers
            };

            dataChannel.Send(cacheEvent);
        }

        /// <summary>
        /// Session-based check used as the broadcast filter: the RoverStatus subscription is tested
        /// first, then the session's own permissions.
        /// </summary>
        private bool CanReceiveData(RTDMDataChannelSession dataChannel, RTDMRoverEvent rtdmEvent)
        {
            if (!dataChannel.Channels.HasFlag(RTDMEventChannels.RoverStatus))
            {
                return false;
            }

            return CanReceiveData(dataChannel.Permissions, rtdmEvent);
        }

        private bool CanReceiveData(Guid clientId, RTDMRoverEvent rtdmEvent)
        {
            var credentials = _clientRepository.GetLiveViewPermissions(clientId);
            return CanReceiveData(credentials, rtdmEvent);
        }

        /// <summary>
        /// Only events that GetEventType reports as RoverUpdate, RoverConnectionStart or
        /// RoverConnectionAlive can pass. Any other type, null permissions or a thrown exception
        /// returns false. For those three types, the final answer comes from the repository's
        /// CanReceiveData, given the rover and credential user names.
        /// </summary>
        private bool CanReceiveData(LiveViewPermissions credentials, RTDMRoverEvent rtdmEvent)
        {
            try
            {
                if (credentials == null || !credentials.AccessibleChannels.HasFlag(LiveViewChannels.RoverStatus))
                {
                    return false;
                }
                var eventType = rtdmEvent.GetEventType();

                if (new[] { RTDMEventType.RoverUpdate, RTDMEventType.RoverConnectionStart, RTDMEventType.RoverConnectionAlive }.Contains(eventType))
                {
                    string rover;
                    string credential;

                    // For an alive event, the user names come from the cached update event of the
                    // same job. If that job is no longer cached, the client is refused.
                    if (RTDMEventType.RoverConnectionAlive == eventType)
                    {
                        // needed for credential validation
                        var aliveEvent = (RTDMRoverConnectionAliveEvent)rtdmEvent;
                        var lastUpdateEvent = _roverCache.GetRoverByJobID(aliveEvent.JobID);
                        if (lastUpdateEvent == null)
                        {
                            return false;
                        }
                        rover = lastUpdateEvent.RoverUserName;
                        credential = lastUpdateEvent.CredentialUserName;
                    }
                    else
                    {
                        // Update and connection-start events are cast to RTDMRoverRtkEvent to read
                        // the names; if the cast fails, the catch block turns the exception into
                        // false.
                        var rtdmEventTyped = (RTDMRoverRtkEvent)rtdmEvent;
                        rover = rtdmEventTyped.RoverUserName;
                        credential = rtdmEventTyped.CredentialUserName;
                    }

                    var validateAccessRights = _clientRepository.CanReceiveData(credentials, rover, credential);
                    return validateAccessRights;
                }

                return false;
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not serialize RTDM Event: " + nameof(rtdmEvent));
                return false;
            }
        }

        /// <summary>
        /// Gate for requests sent by clients. Only RoverRemove and RoverSendTextMessage can be
        /// forwarded. The client must also pass the receive check against the rover's cached update
        /// event, so it can act only on rovers whose data it is allowed to see.
        /// </summary>
        private bool CanForwardData(Guid clientId, RTDMRoverEvent rtdmEvent)
        {
            var credentials = _clientRepository.GetLiveViewPermissions(clientId);

            if (credentials == null || !credentials.AccessibleChannels.HasFlag(LiveViewChannels.RoverStatus))
            {
                return false;
            }

            var eventType = rtdmEvent.GetEventType();

            if (new[] { RTDMEventType.RoverRemove, RTDMEventType.RoverSendTextMessage }.Contains(eventType))
            {
                // needed for credential validation
                var lastUpdateEvent = _roverCache.GetRoverByJobID(rtdmEvent.JobID);
                // user may remove or send message to rovers for their credential only
                return CanReceiveData(clientId, lastUpdateEvent);
            }

            return false;
        }

        /// <summary>
        /// The cache is updated before broadcasting, so a connection-end removes the entry and an
        /// alive event refreshes it before any session filter reads the cache.
        /// </summary>
        public override void ProcessEvent(RTDMRoverEvent rtdmEvent)
        {
            // update rover cache
            _roverCache.UpdateRover(rtdmEvent);
            _clientRepository.BroadcastToDataChannelSessions(rtdmEvent, s => CanReceiveData(s, rtdmEvent));
        }

        /// <summary>
        /// Only text-message and remove requests arriving on a data channel are acted on; other
        /// event types fall through the switch and are dropped.
        /// </summary>
        public override void ProcessClientEvent(RTDMDataChannelSession session, RTDMRoverEvent rtdmEvent)
        {
            switch (rtdmEvent.GetEventType())
            {
                case RTDMEventType.RoverSendTextMessage:
                    SendRoverTextMessage(session, (RTDMRoverSendTextMessageEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverRemove:
                    SendRoverRemove(session, (RTDMRoverRemoveEvent)rtdmEvent);
                    break;
            }
        }

        public override void ProcessClientEvent(RTDMControlChannelSession session, RTDMRoverEvent rtdmEvent)
        {
            // do nothing
        }

        /// <summary>
        /// Remove and text-message requests both go to the source under the same
        /// RoverFixCollectionEventType key, once CanForwardData approves.
        /// </summary>
        private void SendRoverRemove(RTDMDataChannelSession session, RTDMRoverRemoveEvent rtdmEvent)
        {
            if (CanForwardData(session.ClientId, rtdmEvent))
            {
                _dataSource.ForwardToSource(EventTypes.RoverFixCollectionEventType, rtdmEvent);
            }
        }

        private void SendRoverTextMessage(RTDMDataChannelSession session, RTDMRoverSendTextMessageEvent rtdmEvent)
        {
            if (CanForwardData(session.ClientId, rtdmEvent))
            {
                _dataSource.ForwardToSource(EventTypes.RoverFixCollectionEventType, rtdmEvent);
            }
        }

        /// <summary>
        /// Builds a connection-end event from the last cached update, copying the job, user,
        /// credential and server fields, with both times set to the current UTC time. The cache
        /// removes the entry before it raises RoverCleanedFromCache, so the removal inside
        /// ProcessEvent finds nothing. The constructor's handler relies on the default NoUpdates
        /// status code.
        /// </summary>
        private void SimulateRoverConnectionEnd(RTDMRoverUpdateEvent rtdmRoverEvent, RTDMRoverStatusCode statusCode = RTDMRoverStatusCode.RTDMRoverStatusCodeNoUpdates)
        {
            Log.Warn($"Simulating artificial disconnect of job {rtdmRoverEvent.JobID} because no updates were received for 10 minutes");
            var rtdmConnEndEvent = new RTDMRoverConnectionEndEvent
            {
                EventTime = DateTime.UtcNow,
                EndOfConnection = DateTime.UtcNow,
                JobID = rtdmRoverEvent.JobID,
                OldJobID = rtdmRoverEvent.OldJobID,
                StatusCode = statusCode,
                UserID = rtdmRoverEvent.UserID,
                CredentialID = rtdmRoverEvent.CredentialID,
                CredentialUserName = rtdmRoverEvent.CredentialUserName,
                RoverUserName = rtdmRoverEvent.RoverUserName,
                SBCUserID = rtdmRoverEvent.SBCUserID,
                NetworkServer = rtdmRoverEvent.NetworkServer,
                RtkServer = rtdmRoverEvent.RtkServer
            };

            // this will cause the reporting to the clients and corresponding logging
            ProcessEvent(rtdmConnEndEvent); // will remove it from cache 

        }

        private static readonly ILogger Log = LogManager.GetCurrentClassLogger();
    }
}
