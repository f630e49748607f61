/*
 * Hosts the data-channel side. Events from the injected data source go to each event processor,
 * and messages from data sessions are deserialized, batches flattened, and each event passed to
 * the processors. It also tracks whether data is flowing: each source event stamps the time and
 * clears the no-data flag, and a timer re-checks the age of the last event every 2 seconds.
 * NoDataChanged subscribers hear only the transitions. Start must run first to arm the timer and
 * reset the state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using NLog;

namespace Alrinor.Spider.BusinessCenter.RTDM.DataChannel
{
    public class RTDMDataChannelHost : RTDMChannelHostBase<RTDMDataChannelSession>
    {
        private readonly IRTDMEventProcessor[] _eventProcessors;
        private readonly IRTDMChannelEventSerializer _serializer;
        private Timer _noDataTimer;
        /// <summary>
        /// UTC time of the last source event. Start sets it a day back, so checks report no data
        /// until an event arrives.
        /// </summary>
        private DateTime _lastDataReceived;
        private readonly TimeSpan _noDataTimeout;
        /// <summary>
        /// Set to true in Start, so the first event after Start produces a change to false.
        /// </summary>
        private bool _noData;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public RTDMDataChannelHost(IRTDMClientRepository clientRepository, IEnumerable<IRTDMEventProcessor> eventProcessors, IRTDMDataSource dataSource, IRTDMChannelEventSerializer serializer) : base(clientRepository)
        {
            _serializer = serializer;
            // Source events are handled from construction on, even before Start.
            dataSource.Receive += ProcessEvent;
            _eventProcessors = eventProcessors.ToArray();
            // Data older than 10 seconds counts as missing; with the 2-second check, no-data is
            // reported roughly 10 to 12 seconds after the last event.
            _noDataTimeout = TimeSpan.FromSeconds(10);
        }

        public override void Start()
        {
            _noData = true;
            _lastDataReceived = DateTime.UtcNow.AddDays(-1.0);
            _noDataTimer = new Timer {Interval = 2000.0};
            _noDataTimer.Elapsed += OnNoDataCheck;
            _noDataTimer.Start();
        }

        public override void Stop()
        {
            if (_noDataTimer == null)
            {
                return;
            }
            _noDataTimer.Dispose();
            _noDataTimer = null;
        }

        private void OnNoDataCheck(object sender, ElapsedEventArgs e)
        {
            // Example: a last event 11 s ago gives true, and one 9 s ago gives false.
            UpdateNoData(DateTime.UtcNow - _lastDataReceived > _noDataTimeout);
        }

        private void UpdateNoData(bool newNoData)
        {
            // Old and new values are compared, so listeners fire only on a change and not on every
            // tick.
            var noData = _noData;
            _noData = newNoData;
            if (_noData != noData)
            {
                OnNoDataChanged(_noData);
            }
        }

        public event Action<bool> NoDataChanged;

        private void OnNoDataChanged(bool noData)
        {
            NoDataChanged?.Invoke(noData);
        }

        private void ProcessEvent(RTDMEvent rtdmEvent)
        {
            _lastDataReceived = DateTime.UtcNow;
            foreach (var eventProcessor in _eventProcessors)
            {
                eventProcessor.ProcessEvent(rtdmEvent);
            }
            // Cleared only after the processors have run, so a listener hears the change once the
            // event is processed.
            UpdateNoData(false);
        }

        private void ProcessClientEvent(RTDMDataChannelSession session, RTDMEvent rtdmEvent)
        {
            if (rtdmEvent == null)
            {
                return;
            }
            // Batches are unpacked recursively, so nested batches reach the processors as single
            // events in order; a null entry inside a batch is skipped by the null check.
            if (rtdmEvent is RTDMBatchEvent batchEvent)
            {
                foreach (var eventInBatch in batchEvent.Events)
                {
                    ProcessClientEvent(session, eventInBatch);
                }
            }
            else
            {
                foreach (var eventProcessor in _eventProcessors)
                {
                    eventProcessor.ProcessClientEvent(session, rtdmEvent);
                }
            }
        }

        public override void OnClientDisconnected(RTDMDataChannelSession session)
        {
            Log.Info($"Client disconnected: {session.SessionId}");
            base.OnClientDisconnected(session);
        }

        public override void OnClientConnected(RTDMDataChannelSession session)
        {
            Log.Info($"New Client connected: {session.SessionId}");
        }

        /// <summary>
        /// No receive time is taken here, and all errors are logged and not rethrown.
        /// </summary>
        public override void OnClientMessage(RTDMDataChannelSession session, byte[] value)
        {
            try
            {
                ProcessClientEvent(session, _serializer.DeserializeForDataChannel(value));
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
