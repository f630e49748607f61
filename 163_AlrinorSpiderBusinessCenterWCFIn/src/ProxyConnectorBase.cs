/*
 * Keeps one duplex WCF channel to a remote proxy open and replaces it when it is lost. Start
 * connects on the caller's thread through Init, which retries every ten seconds until a channel is
 * created and registered, and then starts a long-running CheckConnection loop. That loop waits on
 * a shared AutoResetEvent. When ChangeRemoteAddress, a channel Closed or Faulted event, or Dispose
 * sets the event, the loop reconnects at once unless cancellation was requested. When a minute
 * passes without a signal, it calls KeepAlive and reconnects if the reply is missing, throws or
 * carries another connection id. Subclasses supply logging, the binding, the connection id,
 * registration and the keep-alive call.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Non-generic holder, so the interval is a single shared value rather than one static per
    /// closed generic type.
    /// </summary>
    public static class ProxyConnectorBase
    {
        public static readonly TimeSpan ConnectionCheckInterval = new TimeSpan(0, 1, 0);
    }

    /// <summary>
    /// TProxyContract is the channel contract that the factory creates; TCallbackContract is the
    /// object wrapped in an InstanceContext to receive callbacks.
    /// </summary>
    public abstract class ProxyConnectorBase<TProxyContract, TCallbackContract> : IDisposable
        where TProxyContract : IUAMAdminServiceProxy
    {
        #region fields

        /// <summary>
        /// Wake-up signal for the CheckConnection loop; being auto-reset, several Sets before one
        /// wait count as a single wake-up.
        /// </summary>
        private readonly AutoResetEvent _event = new AutoResetEvent(false);
        /// <summary>
        /// Written by ChangeRemoteAddress and read by Init on each pass, so a change made during
        /// Init's retries is picked up by the next attempt.
        /// </summary>
        private Uri _remoteAddress;
        private readonly bool _logConnectionError;
        /// <summary>
        /// Invoked with the new channel after every successful Init, including reconnects made by
        /// the loop.
        /// </summary>
        private readonly Action<TProxyContract> _connectedToProxyServer;
        /// <summary>
        /// Created by Start; while it is null, which means Start was never called, Dispose does
        /// nothing.
        /// </summary>
        private CancellationTokenSource _checkConnectionCancellationTokenSource;
        private Task _checkConnectionTask;

        #endregion
        #region Abstract
        protected abstract void Fatal(Exception exception, string message);
        protected abstract void Error(string message);
        protected abstract void Error(Exception exception, string message);
        protected abstract void Warn(string message);
        protected abstract void Trace(string message);
        /// <summary>
        /// Called right after each channel is created, with the id fetched just before; if it
        /// throws, that attempt fails and Init tries again.
        /// </summary>
        protected abstract void Register(TProxyContract proxy, string connectionId);
        protected abstract string GetProxyConnectionId();
        protected abstract Binding Binding { get; }
        #endregion

        #region Implementation

        /// <summary>
        /// Only stores the arguments; no connection is made until Start.
        /// </summary>
        protected ProxyConnectorBase(Uri remoteAddress, TCallbackContract contract, Action<TProxyContract> connectedToProxyServer, bool logConnectionError)
        {
            _remoteAddress = remoteAddress;
            Contract = contract;
            _logConnectionError = logConnectionError;
            _connectedToProxyServer = connectedToProxyServer;
        }

        protected TCallbackContract Contract { get; }

        /// <summary>
        /// The order matters: cancel first so the loop will not call Init, set the event so a loop
        /// in its one-minute wait wakes now, wait up to ten seconds for it to end, then close the
        /// channel and release the task, token source and event.
        /// </summary>
        public virtual void Dispose()
        {
            if (_checkConnectionCancellationTokenSource != null)
            {
                try
                {
                    _checkConnectionCancellationTokenSource.Cancel();
                    _event.Set();
                    _checkConnectionTask.Wait(TimeSpan.FromSeconds(10));
                    CloseConnection();
                    _checkConnectionTask.Dispose();
                    _checkConnectionCancellationTokenSource.Dispose();
                    _event.Dispose();
                }
                catch (Exception e)
                {
                    Error(e, "Failed to close DMZ connection");
                }
            }
        }

        /// <summary>
        /// Called once for each newly built channel factory, after the debug behaviour is added, so
        /// subclasses can adjust the endpoint.
        /// </summary>
        protected virtual void SetupEndpoint(ServiceEndpoint endpoint) { }

        /// <summary>
        /// Called only from the loop, after a minute without a signal and while a channel exists; a
        /// null result or an exception triggers a reconnect.
        /// </summary>
        public abstract KeepAliveInfo KeepAlive();

        /// <summary>
        /// Set from each keep-alive reply; reset to null whenever the channel is dropped here or
        /// raises Closed or Faulted.
        /// </summary>
        public KeepAliveInfo LastKeepAliveInfo { get; private set; }

        public TProxyContract CurrentConnection { get; private set; }

        /// <summary>
        /// An exception from the connected callback is logged by Init as fatal and reaches the
        /// caller of Start before the loop exists.
        /// </summary>
        public void Start()
        {
            Init();

            _checkConnectionCancellationTokenSource = new CancellationTokenSource();
            // The loop ends when CheckConnection sees the cancellation flag at the top of an
            // iteration.
            _checkConnectionTask = Task.Factory.StartNew(
                _ => CheckConnection(),
                _checkConnectionCancellationTokenSource.Token,
                TaskCreationOptions.LongRunning);
        }

        public void ChangeRemoteAddress(Uri remoteAddress)
        {
            // Uri equality compares addresses by value, so passing an equal Uri does not force a
            // reconnect.
            if (_remoteAddress == remoteAddress)
            {
                return;
            }
            _remoteAddress = remoteAddress;
            Trace($"DMZ connection changed to {remoteAddress}");
            ForceReconnect();
        }

        /// <summary>
        /// Drops the current channel, then wakes the loop, which runs Init against the new address.
        /// </summary>
        private void ForceReconnect()
        {
            CloseConnection();
            _event.Set();
        }

        /// <summary>
        /// Handlers are detached before disposing, so closing the channel here does not raise
        /// ConnectionClosed and signal another reconnect.
        /// </summary>
        private void CloseConnection()
        {
            if (CurrentConnection != null)
            {
                try
                {
                    if (CurrentConnection is IChannel channel)
                    {
                        channel.Closed -= ConnectionClosed;
                        channel.Faulted -= ConnectionFaulted;
                    }

                    (CurrentConnection as IDisposable)?.Dispose();
                }
                catch (Exception e)
                {
                    Error(e, "Failed to close DMZ connection");
                }
                finally
                {
                    // Cleared even when disposing throws, so later readers see no connection and
                    // no stale keep-alive data.
                    CurrentConnection = default;
                    LastKeepAliveInfo = null;
                }
            }
        }
        /// <summary>
        /// Each call first drops any old channel; with a null address it stops there, leaving
        /// CurrentConnection null and not invoking the connected callback.
        /// </summary>
        private void Init()
        {
            try
            {
                CloseConnection();
                if (_remoteAddress != null)
                {
                    DuplexChannelFactory<TProxyContract> channelFactory = null;
                    // There is no attempt limit, and the loop ends only on success.
                    while (true)
                    {
                        try
                        {
                            var endpointAddress = new EndpointAddress(_remoteAddress);
                            // The factory is kept across retries and rebuilt only when the address
                            // differs, for example after ChangeRemoteAddress ran during the
                            // retries.
                            if (channelFactory == null ||
                                channelFactory.Endpoint.Address != endpointAddress)
                            {
                                // The callback object is wrapped in a new InstanceContext each
                                // time a factory is built.
                                channelFactory = new DuplexChannelFactory<TProxyContract>(new InstanceContext(Contract), Binding, endpointAddress);

                                // assure debug mode
                                channelFactory.Endpoint.EndpointBehaviors.Add(new CallbackDebugBehavior(true));
                                SetupEndpoint(channelFactory.Endpoint);
                                
                            }
                            
                            // CheckConnection compares keep-alive replies with an id it fetched
                            // once at its own start, so GetProxyConnectionId must return the same
                            // value on every call, or every keep-alive check forces a reconnect.
                            var connectionId = GetProxyConnectionId();

                            CurrentConnection = channelFactory.CreateChannel();
                            Register(CurrentConnection, connectionId);
                            Trace($"Connection to proxy {_remoteAddress} created ({connectionId})");

                            // Closed and Faulted only signal the event; the reconnect itself runs
                            // on the loop thread.
                            if (CurrentConnection is IChannel channel)
                            {
                                channel.Closed += ConnectionClosed;
                                channel.Faulted += ConnectionFaulted;
                            }

                            break;
                        }
                        catch (Exception e)
                        {
                            // Any exception in this attempt, including one from CreateChannel or
                            // Register, leads to a ten-second pause and then another attempt.
                            Thread.Sleep(10000);
                            if (_logConnectionError)
                            {
                                Error(e, "Failed to create DMZProxy connection");
                            }
                        }
                    }

                    // Runs on whichever thread called Init: the caller of Start the first time,
                    // and the loop thread afterwards.
                    _connectedToProxyServer?.Invoke(CurrentConnection);
                }
            }
            catch (Exception e)
            {
                // Only errors outside the retry loop reach here; they are logged as fatal and
                // rethrown to the caller of Start or to CheckConnection's catch.
                Fatal(e, "Failed to create DMZProxy connection");
                throw;
            }
        }

        private void CheckConnection()
        {
            var ourConnectionId = GetProxyConnectionId();

            while (!_checkConnectionCancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // WaitOne returns true when the event was set and false after a full minute
                    // without a signal, so timedOut is true on a wake-up, not on a timeout.
                    var timedOut = _event.WaitOne(ProxyConnectorBase.ConnectionCheckInterval);
                    var needRecreation = false;
                    // A keep-alive runs only after a minute without a signal and only while a
                    // channel exists; with no channel, nothing happens until the event is set.
                    if (!timedOut)
                    {
                        try
                        {
                            if (CurrentConnection != null)
                            {
                                var info = KeepAlive();
                                // For example, our id "A" with a reply id "B" sets needRecreation;
                                // a null reply does the same, and the ?. operators in the warning
                                // keep that case from throwing.
                                if (info == null || info.ConnectionId != ourConnectionId)
                                {
                                    needRecreation = true;
                                    Warn("Another SBC stole the connection will reconnect: Address[" + info?.Address + "] ConnectionId[" + info?.ConnectionId + "]");
                                }

                                // Stored even on a mismatch; the Init that follows clears it again
                                // through CloseConnection.
                                LastKeepAliveInfo = info;
                            }
                        }
                        catch (Exception e)
                        {
                            // A keep-alive that throws is treated as a lost connection.
                            needRecreation = true;
                            Error(e, "Connection to DMZProxy lost. reason");
                        }
                    }

                    // Skipped once Dispose has cancelled, so the Set from Dispose ends the loop
                    // instead of reconnecting.
                    if ((timedOut || needRecreation) && !_checkConnectionCancellationTokenSource.IsCancellationRequested)
                    {
                        Trace($"Trying to recreate connection to DMZProxy {_remoteAddress}");
                        Init();
                        Trace($"Connection recreated to DMZProxy {_remoteAddress}");
                    }
                }
                
                catch (Exception e)
                {
                    // Errors from Init are logged and the loop goes back to waiting for the next
                    // signal or minute.
                    Error(e, "Failed to create DMZProxy connection");
                }
            }
        }

        /// <summary>
        /// Only records the loss and wakes the loop; ObjectDisposedException is swallowed for
        /// events that arrive after Dispose has disposed _event.
        /// </summary>
        private void ConnectionClosed(object sender, EventArgs e)
        {
            Error("WCF connection closed.");
            try
            {
                LastKeepAliveInfo = null;
                _event.Set();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Same handling as ConnectionClosed, for the Faulted event.
        /// </summary>
        private void ConnectionFaulted(object sender, EventArgs e)
        {
            Error("WCF connection faulted.");
            try
            {
                LastKeepAliveInfo = null;
                _event.Set();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        #endregion
    }
}
