/*
 * Hosts the control-channel side: it handles connect, message and disconnect calls for control
 * sessions and runs two timers that ask every authenticated session to start a time sync or report
 * quality of service. Incoming bytes are deserialized. A time response finishes that session's
 * latency measurement, and every other event goes to each injected event processor in turn. One
 * provider status is shared by the QoS reports and the status messages. It is recomputed from
 * endpoint connectivity, data availability and the no-data flag, broadcast only when it changes,
 * and sent straight to a client once its handshake is done. Start arms the timers; Stop disposes
 * them and tolerates repeated calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Timers;

using Alrinor.Spider.BusinessCenter.RTDM.Dom;

using NLog;

namespace Alrinor.Spider.BusinessCenter.RTDM.ControlChannel
{
    public class RTDMControlChannelHost : RTDMChannelHostBase<RTDMControlChannelSession>
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in Start and disposed in Stop; it is null before Start and after Stop, which is
        /// what Stop checks.
        /// </summary>
        private Timer _timeSyncTimer;
        private Timer _qosTimer;
        private readonly IRTDMDataAvailabilityProvider _dataAvailabilityProvider;
        private readonly IRTDMChannelEventSerializer _serializer;
        private readonly IRTDMEventProcessor[] _eventProcessors;
        /// <summary>
        /// Last computed status. It holds the enum's default value until UpdateProviderStatus first
        /// changes it, and the QoS timer and every status message read it.
        /// </summary>
        private RTDMDataProviderStatus _currentStatus;
        /// <summary>
        /// Remembered so the parameterless UpdateProviderStatus can recompute with the last known
        /// connectivity.
        /// </summary>
        private bool _bothEndpointsConnected;
        private bool _noDataIncoming;

        public RTDMControlChannelHost(
                IRTDMClientRepository clientRepository,
                IRTDMDataAvailabilityProvider dataAvailabilityProvider,                
                IEnumerable<IRTDMEventProcessor> eventProcessors,
                IRTDMChannelEventSerializer serializer)
                    : base(clientRepository)
        {
            // Copied once into an array, so the processor order stays fixed for the host's
            // lifetime.
            _eventProcessors = eventProcessors.ToArray();
            _dataAvailabilityProvider = dataAvailabilityProvider;
            _serializer = serializer;
            // Starts true, so no status counts as receiving until NoDataChanged(false) arrives.
            _noDataIncoming = true;
            // Each completed handshake pushes the current status to that client's control session,
            // so a new client need not wait for the next change.
            clientRepository.HandshakeDone += ClientHandshakeDone;
        }

        private void ClientHandshakeDone(Guid clientId)
        {
            var session = ClientRepository.GetControlSession(clientId);
            SendDataProviderStatusToSession(session);
        }

        public override void Start()
        {
            // Every 10 seconds each authenticated session is sent a time request; the reply comes
            // back through ProcessClientEvent.
            _timeSyncTimer = new Timer {Interval = 10000.0};
            _timeSyncTimer.Elapsed += OnStartTimeSync;
            _timeSyncTimer.Start();
            // Every 5 seconds authenticated sessions send a QoS report; timer callbacks run on
            // thread-pool threads, alongside message handling.
            _qosTimer = new Timer {Interval = 5000.0};
            _qosTimer.Elapsed += OnQualityOfService;
            _qosTimer.Start();
        }

        public override void Stop()
        {
            if (_timeSyncTimer != null)
            {
                _timeSyncTimer.Dispose();
                _timeSyncTimer = null;
            }
            if (_qosTimer == null)
            {
                return;
            }
            _qosTimer.Dispose();
            _qosTimer = null;
        }

        private void OnQualityOfService(object sender, ElapsedEventArgs e)
        {
            // Sessions without authentication are skipped here, and SendQualityOfService also
            // skips sessions that have no data session.
            foreach (var qosSession in ClientRepository.ControlChannelSessions.Where(session => session.IsAuthenticated))
            {
                qosSession.SendQualityOfService(_currentStatus);
            }
        }

        private void OnStartTimeSync(object sender, ElapsedEventArgs e)
        {
            foreach (var controlChannelSession in ClientRepository.ControlChannelSessions.Where(session => session.IsAuthenticated))
            {
                controlChannelSession.StartTimeSynchronization();
            }
        }

        private void ProcessClientEvent(RTDMControlChannelSession session, RTDMEvent rtdmEvent, DateTime receiveTime)
        {
            // A null event is dropped without logging.
            if (rtdmEvent == null)
            {
                return;
            }
            // A TimeResponse is consumed here to finish the latency measurement and never reaches
            // the processors; any other type goes to each processor in array order.
            switch (rtdmEvent.GetEventType())
            {
                case RTDMEventType.TimeResponse:
                    session.EndTimeSynchronization((RTDMTimeResponseEvent)rtdmEvent, receiveTime);
                    return;
                default:
                    foreach (var eventProcessor in _eventProcessors)
                    {
                        eventProcessor.ProcessClientEvent(session, rtdmEvent);
                    }
                    return;
            }
        }

        public void UpdateProviderStatus()
        {
            UpdateProviderStatus(_bothEndpointsConnected);
        }

        /// <summary>
        /// Not connected always wins. With both endpoints connected, ConnectedReceiving needs data
        /// to be available and the no-data flag to be clear, and every other connected case gives
        /// ConnectedNoData. Example: connected, data available and _noDataIncoming true gives
        /// ConnectedNoData.
        /// </summary>
        public void UpdateProviderStatus(bool bothEndpointsConnected)
        {
            _bothEndpointsConnected = bothEndpointsConnected;
            RTDMDataProviderStatus dataProviderStatus;
            
            if (!bothEndpointsConnected)
            {
                dataProviderStatus = RTDMDataProviderStatus.NotConnected;
            }
            else if (_dataAvailabilityProvider.AnyDataAvailable && !_noDataIncoming)
            {
                dataProviderStatus = RTDMDataProviderStatus.ConnectedReceiving;
            }
            else if (_dataAvailabilityProvider.AnyDataAvailable)
            {
                dataProviderStatus = RTDMDataProviderStatus.ConnectedNoData;
            }
            else
            {
                dataProviderStatus = RTDMDataProviderStatus.ConnectedNoData;
            }

            // An unchanged status returns early, so repeated calls cause no duplicate broadcast.
            if (_currentStatus == dataProviderStatus)
            {
                return;
            }
            _currentStatus = dataProviderStatus;
            BroadcastDataProviderStatus();
        }

        /// <summary>
        /// Stores the flag, then recomputes with the last stored connectivity.
        /// </summary>
        public void NoDataChanged(bool nodata)
        {
            _noDataIncoming = nodata;
            UpdateProviderStatus();
        }

        private void BroadcastDataProviderStatus()
        {
            // Started before serialization, so each session's reported duration covers
            // serialization plus the time until that session's send callback runs.
            var durationWatch = new Stopwatch();
            durationWatch.Start();
            var statusEvent = GetDataProviderStatusMessage();
            byte[] message = null;
            try
            {
                // Serialized once, and the same bytes go to every session; a serialization failure
                // is logged and nothing is sent.
                message = _serializer.SerializeForControlChannel(statusEvent);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not serialize RTDM Event {rtdmEvent}");
            }
            if (message != null)
            {
                // Authentication is checked through the repository by client id here, while the
                // timers read each session's own IsAuthenticated.
                var sessions = ClientRepository.ControlChannelSessions.Where(s => ClientRepository.IsAuthenticated(s.ClientId));
                foreach (var session in sessions)
                {
                    // The callback passes on the time elapsed when it runs, and the session
                    // decides what a failed send means.
                    session.Send(message, (sentSession, e) => sentSession.NotifyRTDMEventSent(statusEvent, e, (uint)durationWatch.ElapsedMilliseconds));
                }
            }
        }

        private void SendDataProviderStatusToSession(RTDMControlChannelSession session)
        {
            // Goes to this one session only, without the authentication filter used by the
            // broadcast.
            session.Send(GetDataProviderStatusMessage());
        }

        private RTDMDataProviderStatusUpdateEvent GetDataProviderStatusMessage()
        {
            // A new event on each call, carrying whatever status is current at that moment.
            var statusEvent = new RTDMDataProviderStatusUpdateEvent()
            {
                Status = _currentStatus
            };

            return statusEvent;
        }

        public override void OnClientDisconnected(RTDMControlChannelSession session)
        {
            Log.Info($"Client disconnected: {session.SessionId}");
            base.OnClientDisconnected(session);
        }

        public override void OnClientConnected(RTDMControlChannelSession session)
        {
            // The base implementation is not called; a connect only logs here.
            Log.Info($"New Client connected: {session.SessionId}");
        }

        public override void OnClientMessage(RTDMControlChannelSession session, byte[] value)
        {
            // Taken before deserializing, so the round trip of a time response does not include
            // parsing time.
            var now = DateTime.UtcNow;
            try
            {
                ProcessClientEvent(session, _serializer.DeserializeForControlChannel(value), now);
            }
            catch (RTDMEventSerializationException ex)
            {
                Log.Error(ex, $"A client sent an invalid RTDM event: {value}");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An unexpected exception on client message handling occured");
            }
        }
    }
}
