/*
 * Runs a two-stage WebSocket session: Connect opens the control channel and authenticates with the
 * session token, a successful reply supplies the client id, and the client then opens and
 * authenticates the data channel. Frames are decoded by a version-aware serializer and dispatched
 * by event type: control frames carry authentication, time sync, quality-of-service and
 * provider-status messages, while data frames carry a server timestamp followed by rover and site
 * events raised to subscribers. Status tracks each stage; Disconnect, also called when either
 * socket closes, converts it to a failure or Disconnected. A timer started after data
 * authentication maintains NoData.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using System;
using System.Net.WebSockets;
using SuperSocket.ClientEngine;
using System.Timers;
using System.Collections.Concurrent;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public class RTDMClient
    {
        /// <summary>
        /// Raises DataProviderStatusChanged only when the value actually changes; the control
        /// channel sets it from DataProviderStatusUpdate messages, and callers may also set it.
        /// </summary>
        public RTDMDataProviderStatus DataProviderStatus
        {
            get => _dataProviderStatus;
            set
            {
                if (_dataProviderStatus != value)
                {
                    _dataProviderStatus = value;
                    OnDataProviderStatusChanged();
                }
            }
        }

        /// <summary>
        /// Empty until the control channel's authentication succeeds; the server-assigned id is
        /// then stored here and sent in the data channel's authentication request.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// Only the client itself changes the status, and StatusChanged fires only on a real
        /// change, so repeating a status such as Disconnected raises nothing.
        /// </summary>
        public RTDMClientStatus Status
        {
            get => _status;
            private set
            {
                if (_status != value)
                {
                    _status = value;
                    OnStatusChanged();
                }
            }
        }

        /// <summary>
        /// Set to true by the timer when no data event has arrived within the timeout and back to
        /// false by each rover or site data event, so NoDataChanged may be raised from the timer's
        /// thread-pool thread or from the data channel's receive callback.
        /// </summary>
        public bool NoData
        {
            get => _noData;
            set
            {
                if (_noData != value)
                {
                    _noData = value;
                    OnNoDataChanged();
                }
            }
        }

        /// <summary>
        /// Last latency reported by a quality-of-service message; zero until one arrives.
        /// </summary>
        public uint Latency { get; set; }

        /// <summary>
        /// Only stores settings and prepares the serializer and timer; no connection is made until
        /// Connect is called.
        /// </summary>
        public RTDMClient(
            Version sbcVersion,
            string rtdmControlChannelUrl,
            string rtdmDataChannelUrl,
            string sessionToken,
            RTDMEventChannels channels)
        {
            _rtdmControlChannelUrl = rtdmControlChannelUrl;
            _rtdmDataChannelUrl = rtdmDataChannelUrl;
            _sessionToken = sessionToken;
            _channels = channels;

            _dataMessageFailed = 0L;
            _dataMessageSuccess = 0L;
            _dataMessageTime = DateTime.UtcNow;
            _lastDataReceived = DateTime.UtcNow;
            _realTimeLimit = 0L;
            // Data silence longer than 10000 ms counts as no data.
            _noDataTimeout = 10000L;
            // Backdates the last receipt by twice the timeout (20000 ms), so if no data event
            // arrives before the first timer tick, 2000 ms after the data channel authenticates,
            // NoData turns true at once rather than after a full 10-second wait.
            _lastDataReceived = DateTime.UtcNow.AddMilliseconds(-_noDataTimeout * 2);

            _serializer = new VersionAwareRTDMEventSerializer(sbcVersion);
            _noDataTimer = new Timer();
            // Checks every 2000 ms; the timer only starts once the data channel is authenticated
            // and is stopped by Disconnect.
            _noDataTimer.Interval = 2000;
            _noDataTimer.Elapsed += OnNoDataTimerElapsed;
        }

        private void OnNoDataTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Example: last data 12.5 s ago gives 12500 > 10000, so NoData becomes true; the
            // setter only raises NoDataChanged when this flips the value.
            NoData = (DateTime.UtcNow - _lastDataReceived).TotalMilliseconds > _noDataTimeout;
        }

        public void Connect()
        {
            // Does nothing while the status enum's underlying value is negative.
            if (Status < 0)
            {
                return;
            }

            ConnectToControlChannel();
        }

        /// <summary>
        /// Turns the stage in progress into its matching failure status and Connected into
        /// Disconnected; any other status, such as NoLicense or an earlier failure, is kept. Both
        /// channels are then disposed and cleared and the no-data timer stops, so closing either
        /// socket tears down the whole session.
        /// </summary>
        public void Disconnect()
        {
            switch (Status)
            {
                case RTDMClientStatus.ConnectingToControlChannel:
                    Status = RTDMClientStatus.ConnectingToControlChannelFailed;
                    break;
                case RTDMClientStatus.AuthenticatingOnControlChannel:
                    Status = RTDMClientStatus.AuthenticatingOnControlChannelFailed;
                    break;
                case RTDMClientStatus.ConnectingToDataChannel:
                    Status = RTDMClientStatus.ConnectingToDataChannelFailed;
                    break;
                case RTDMClientStatus.AuthenticatingOnDataChannel:
                    Status = RTDMClientStatus.AuthenticatingOnDataChannelFailed;
                    break;
                case RTDMClientStatus.Connected:
                    Status = RTDMClientStatus.Disconnected;
                    break;
            }

            if (_controlChannel != null)
            {
                _controlChannel.Dispose();
                _controlChannel = null;
            }

            if (_dataChannel != null)
            {
                _dataChannel.Dispose();
                _dataChannel = null;
            }
            _noDataTimer.Stop();
        }

        /// <summary>
        /// Raised once the data channel has authenticated and the status is Connected.
        /// </summary>
        public event EventHandler Opened;

        protected virtual void OnOpened()
        {
            Opened?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DataProviderStatusChanged;

        protected virtual void OnDataProviderStatusChanged()
        {
            DataProviderStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler NoDataChanged;

        protected virtual void OnNoDataChanged()
        {
            NoDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised for each rover and site data event, including every entry unpacked from batches
        /// and from cache events no handler marked Handled.
        /// </summary>
        public event EventHandler<DataReceivedEventArgs> DataReceived;

        protected virtual void OnDataReceived(DataReceivedEventArgs e)
        {
            DataReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Handlers may set Handled to stop the cache's entries from being dispatched one by one
        /// through DataReceived.
        /// </summary>
        public event EventHandler<RoverCacheEventArgs> RoverCache;

        protected virtual void OnRoverCache(RoverCacheEventArgs e)
        {
            RoverCache?.Invoke(this, e);
        }

        /// <summary>
        /// Same Handled contract as RoverCache, for site caches.
        /// </summary>
        public event EventHandler<SiteCacheEventArgs> SiteCache;

        protected virtual void OnSiteCache(SiteCacheEventArgs e)
        {
            SiteCache?.Invoke(this, e);
        }

        /// <summary>
        /// Raised for each quality-of-service message after Latency and the counters are updated
        /// but before a requested reset clears the counters.
        /// </summary>
        public event EventHandler<QualityOfServiceEventArgs> QualityOfService;

        protected virtual void OnQualityOfService(QualityOfServiceEventArgs e)
        {
            QualityOfService?.Invoke(this, e);
        }


        public event EventHandler StatusChanged;

        protected virtual void OnStatusChanged()
        {
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private readonly string _rtdmControlChannelUrl;
		private readonly string _rtdmDataChannelUrl;
		private readonly string _sessionToken;
		private readonly RTDMEventChannels _channels;

		private RTDMClientStatus _status;

		/// <summary>
		/// Recreated on every connect attempt and set to null by Disconnect.
		/// </summary>
		private WebSocket4Net.WebSocket _controlChannel;
		private WebSocket4Net.WebSocket _dataChannel;

		private readonly VersionAwareRTDMEventSerializer _serializer;

		/// <summary>
		/// Counters of data frames; zeroed when the data channel opens and when a
		/// quality-of-service message asks for a reset.
		/// </summary>
		private long _dataMessageSuccess;
		private long _dataMessageFailed;
		private DateTime _dataMessageTime;
		/// <summary>
		/// Largest delay in milliseconds seen so far, from quality-of-service latency or from data
		/// frame timestamps; it only grows.
		/// </summary>
		private long _realTimeLimit;
		private RTDMDataProviderStatus _dataProviderStatus;
        private DateTime _lastDataReceived;
        private readonly Timer _noDataTimer;
        private readonly long _noDataTimeout;
        private bool _noData;

		private void ConnectToControlChannel()
		{
			// The status is set before the socket opens, so a Disconnect caused by a failed open
			// reports ConnectingToControlChannelFailed.
			Status = RTDMClientStatus.ConnectingToControlChannel;

			_controlChannel = new WebSocket4Net.WebSocket(_rtdmControlChannelUrl);
			// Authentication starts from the Opened callback, and a close of the control socket
			// tears down both channels through Disconnect.
			_controlChannel.Opened += (sender, args) => ControlAuthenticate();
			_controlChannel.DataReceived += (sender, args) => ControlProcess(args.Data, DateTime.UtcNow);
			_controlChannel.Closed += (sender, args) => Disconnect();
			_controlChannel.Error += (sender, args) => ControlError(args.Exception);
			_controlChannel.Open();
		}

		private static void ControlError(Exception exception)
		{

		}

		private void ControlProcess(byte[] data, DateTime receiveTime)
		{
			// Empty frames are skipped. Registered event types with no case here are ignored, but
			// a type missing from the lookup in GetEventType throws.
			if (data.Length == 0)
			{
				return;
			}

			var rtdmEvent = _serializer.Deserialize(data);
			switch (rtdmEvent.GetEventType())
			{
				case RTDMEventType.AuthenticateResponse:
					ControlAuthenticateResponse((RTDMAuthenticateResponseEvent)rtdmEvent);
					break;
                case RTDMEventType.TimeRequest:
					ControlTimeRequest((RTDMTimeRequestEvent)rtdmEvent, receiveTime);
					break;
                case RTDMEventType.QualityOfService:
					ControlQualityOfService((RTDMQualityOfServiceEvent)rtdmEvent);
					break;
                case RTDMEventType.DataProviderStatusUpdate:
					ControlDataProviderStatus((RTDMDataProviderStatusUpdateEvent)rtdmEvent);
					break;
			}
		}

        private void ControlDataProviderStatus(RTDMDataProviderStatusUpdateEvent rtdmEvent)
        {
            DataProviderStatus = rtdmEvent.Status;
        }

        /// <summary>
        /// Authenticates with the session token and an empty client id; the server's response
        /// carries the id later used on the data channel.
        /// </summary>
        private void ControlAuthenticate()
        {
            Status = RTDMClientStatus.AuthenticatingOnControlChannel;

            var authenticateEvent = new RTDMAuthenticateRequestEvent
            {
                EventTime = DateTime.UtcNow,
                ClientId = Guid.Empty,
                Credentials = _sessionToken,
                Channels = _channels
            };

            var bytesToSend = _serializer.Serialize(authenticateEvent);
            _controlChannel.Send(bytesToSend, 0, bytesToSend.Length);
        }

        private void ControlAuthenticateResponse(RTDMAuthenticateResponseEvent rtdmEvent)
        {
            // Failed leaves the authenticating status for Disconnect to turn into
            // AuthenticatingOnControlChannelFailed; FailedNoLicense sets NoLicense first, which
            // Disconnect keeps. Any other result is taken as success.
            switch (rtdmEvent.Result)
            {
                case RTDMAuthenticateResult.Failed:
                    Disconnect();
                    break;

                case RTDMAuthenticateResult.FailedNoLicense:
                    Status = RTDMClientStatus.NoLicense;
                    Disconnect();
                    break;
                default:
                    ClientId = rtdmEvent.ClientId;
                    ConnectToDataChannel();
                    break;
            }
        }

        /// <summary>
        /// Echoes the request's EventTime, with the local receive time as Time0 and the send time
        /// as Time1.
        /// </summary>
        private void ControlTimeRequest(RTDMTimeRequestEvent rtdmEvent, DateTime receiveTime)
        {
            var response = new RTDMTimeResponseEvent
            {
                EventTime = rtdmEvent.EventTime,
                Time0 = receiveTime,
                Time1 = DateTime.UtcNow
            };

            // compensate for server clock errors
            if (response.EventTime > response.Time0)
            {
                response.Time0 = response.EventTime;
            }

            // The clamps keep EventTime <= Time0 <= Time1; for example, with EventTime
            // 10:00:00.500, receipt 10:00:00.300 and send 10:00:00.310, both Time0 and Time1
            // become 10:00:00.500.
            if (response.Time0 > response.Time1)
            {
                response.Time1 = response.Time0;
            }

            var bytesToSend = _serializer.Serialize(response);
            _controlChannel.Send(bytesToSend, 0, bytesToSend.Length);
        }

        private void ControlQualityOfService(RTDMQualityOfServiceEvent qos)
        {
            // The failed count only ever rises, to the largest value reported.
            if (qos.MessagesFailed > _dataMessageFailed)
            {
                _dataMessageFailed = qos.MessagesFailed;
            }

            if (qos.MessagesSuccess > _dataMessageSuccess)
            {
            }

            var latency = qos.Latency;
            // Example: a limit of 120 ms and a reported latency of 150 ms raise the limit to 150;
            // a later 90 ms leaves it at 150.
            if (_realTimeLimit < latency)
            {
                _realTimeLimit = latency;
            }

            Latency = qos.Latency;

            OnQualityOfService(new QualityOfServiceEventArgs(qos));

            // The reset runs after handlers have been notified.
            if(qos.Reset)
            {
                _dataMessageSuccess = 0;
                _dataMessageFailed = 0;
            }
        }

        /// <summary>
        /// Reached only after the control channel's authentication succeeds.
        /// </summary>
        private void ConnectToDataChannel()
		{
			Status = RTDMClientStatus.ConnectingToDataChannel;

			_dataChannel = new WebSocket4Net.WebSocket(_rtdmDataChannelUrl);
			_dataChannel.Opened += (sender, args) =>
			{
				// Counters restart for each data session before authenticating.
				_dataMessageFailed = 0;
				_dataMessageSuccess = 0;
				DataAuthenticate();
			};
			_dataChannel.DataReceived += (sender, args) => DataProcess(args.Data, DateTime.UtcNow);
			_dataChannel.Closed += (sender, args) => Disconnect();
			_dataChannel.Error += (sender, args) => DataError(args.Exception);
			_dataChannel.Open();
		}

		/// <summary>
		/// Sends the server-assigned ClientId with no credentials; the session token is only sent
		/// on the control channel.
		/// </summary>
		private void DataAuthenticate()
		{
			Status = RTDMClientStatus.AuthenticatingOnDataChannel;
			var authenticateEvent = new RTDMAuthenticateRequestEvent
			{
				EventTime = DateTime.UtcNow,
				ClientId = ClientId,
				Channels = _channels
            };

            var bytesToSend = _serializer.Serialize(authenticateEvent);
			_dataChannel.Send(bytesToSend, 0, bytesToSend.Length);
		}

		private void DataProcess(byte[] raw, DateTime utcNow)
		{
            if (raw.Length == 0)
			{
				return;
			}

			// Each data frame starts with a server timestamp read through the ReadDateTime
			// extension; the same reader is then handed to the serializer, so deserialization
			// continues right after the timestamp.
			var binaryReader = new System.IO.BinaryReader(new System.IO.MemoryStream(raw, 0, raw.Length, true, true));
			var serverTime = binaryReader.ReadDateTime();

			// A frame counts as successful and updates the real-time limit before its event is
			// deserialized.
			_dataMessageSuccess++;
			_dataMessageTime = serverTime;
			CheckRealTimeLimits(serverTime, utcNow);

			var rtdmEvent = _serializer.Deserialize(binaryReader);
			DataHandle(rtdmEvent);
		}

		private void DataHandle(RTDMEvent rtdmEvent)
        {
            // Data events refresh the last-receipt time and clear NoData right after subscribers
            // run; batches recurse, so nested batches are unpacked at any depth. Other registered
            // types are ignored.
            switch (rtdmEvent.GetEventType())
            {
                case RTDMEventType.AuthenticateResponse:
                    DataAuthenticateResponse((RTDMAuthenticateResponseEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverConnectionEnd:
                case RTDMEventType.RoverConnectionStart:
                case RTDMEventType.RoverUpdate:
                case RTDMEventType.RoverConnectionAlive:
                case RTDMEventType.SiteNetworkFixingStatusUpdate:
                case RTDMEventType.SiteNetworkFixingStatusRemove:
                    OnDataReceived(new DataReceivedEventArgs(rtdmEvent));
                    _lastDataReceived = DateTime.UtcNow;
                    NoData = false;
                    break;
                case RTDMEventType.Batch:
                    DataBatchEvent((RTDMBatchEvent)rtdmEvent);
                    break;
                case RTDMEventType.RoverCache:
                    DataRoverCache((RTDMRoverCacheEvent)rtdmEvent);
                    break;
                case RTDMEventType.SiteCache:
                    DataSiteCache((RTDMSiteCacheEvent)rtdmEvent);
                    break;
            }
		}

        /// <summary>
        /// Cache events are passed to DataBatchEvent, so they carry a list of events; if no handler
        /// marks them Handled, each entry is dispatched as if it had arrived alone, which raises
        /// DataReceived and resets the no-data state.
        /// </summary>
        private void DataSiteCache(RTDMSiteCacheEvent rtdmEvent)
        {
            var args = new SiteCacheEventArgs(rtdmEvent);
            OnSiteCache(args);

            if (!args.Handled)
            {
                DataBatchEvent(rtdmEvent);
            }
        }

        private void DataRoverCache(RTDMRoverCacheEvent rtdmEvent)
        {
            var args = new RoverCacheEventArgs(rtdmEvent);
            OnRoverCache(args);

            if (!args.Handled)
            {
                DataBatchEvent(rtdmEvent);
            }
        }

        /// <summary>
        /// Dispatches entries in list order; a null Events list throws.
        /// </summary>
        private void DataBatchEvent(RTDMBatchEvent rtdmEvent)
        {
            foreach (var innerEvent in rtdmEvent.Events)
            {
                DataHandle(innerEvent);
            }
        }

        private void DataAuthenticateResponse(RTDMAuthenticateResponseEvent rtdmEvent)
        {
            // Mirrors the control channel's result handling; success marks the client Connected,
            // raises Opened and starts the no-data timer.
            switch (rtdmEvent.Result)
            {
                case RTDMAuthenticateResult.Failed:
                    Disconnect();
                    break;

                case RTDMAuthenticateResult.FailedNoLicense:
                    Status = RTDMClientStatus.NoLicense;
                    Disconnect();
                    break;
                
                default:
                    Status = RTDMClientStatus.Connected;
                    OnOpened();
                    _noDataTimer.Start();
                    break;
            }
        }

        /// <summary>
        /// Example: server time 10:00:00.000 and local receipt 10:00:00.250 give 250 ms, raising a
        /// limit of 100 to 250; a negative delay from clock skew never raises it.
        /// </summary>
        private void CheckRealTimeLimits(DateTime serverTime, DateTime localReceiveTime)
        {
            var notificationCarried = localReceiveTime - serverTime;
            if (notificationCarried.TotalMilliseconds > _realTimeLimit)
            {
                _realTimeLimit = (long)notificationCarried.TotalMilliseconds;
            }
        }

		private static void DataError(Exception exception)
		{

		}
	}

    /// <summary>
    /// Wraps one rover or site data event for DataReceived subscribers.
    /// </summary>
    public class DataReceivedEventArgs : EventArgs
    {
        public RTDMEvent Event { get; }

        public DataReceivedEventArgs(RTDMEvent @event)
        {
            Event = @event;
        }
    }

    public class QualityOfServiceEventArgs : EventArgs
    {
        public RTDMQualityOfServiceEvent QualityOfServiceEvent { get; }


        public QualityOfServiceEventArgs(RTDMQualityOfServiceEvent qualityOfServiceEvent)
        {
            QualityOfServiceEvent = qualityOfServiceEvent;
        }
    }

    /// <summary>
    /// Handled starts false; a subscriber that sets it true keeps the client from dispatching the
    /// cache's entries individually.
    /// </summary>
    public class RoverCacheEventArgs : EventArgs
    {
        public RTDMRoverCacheEvent RoverCache { get; }

        public bool Handled { get; set; }

        public RoverCacheEventArgs(RTDMRoverCacheEvent roverCache)
        {
            RoverCache = roverCache;
        }
    }

    /// <summary>
    /// Same contract as RoverCacheEventArgs, for site caches.
    /// </summary>
    public class SiteCacheEventArgs : EventArgs
    {
        public RTDMSiteCacheEvent SiteCache { get; }

        public bool Handled { get; set; }

        public SiteCacheEventArgs(RTDMSiteCacheEvent siteCache)
        {
            SiteCache = siteCache;
        }
    }
}
