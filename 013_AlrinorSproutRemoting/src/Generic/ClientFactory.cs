/*
 * Checks a client configuration and, when its polling interval is at least MinPollingInterval,
 * runs a System.Threading.Timer that raises PollingTick on thread-pool threads. A tick is skipped
 * after Dispose, and also while another tick is still running its handlers. Exceptions from
 * handlers are swallowed. Derived classes can call ThrowIfDisposed to guard their own members.
 */
namespace Alrinor.Sprout.Remoting.Generic
{
    using System;
    using System.Threading;

    public abstract class ClientFactory<TService> : IDisposable
        where TService : class
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so all factories sharing
        /// one TService share this flag, and a running tick in one of them makes ticks in the
        /// others return early.
        /// </summary>
        private static int _isPolling;

        private readonly ClientConfig<TService> _clientConfig;

        private readonly Timer _timer;

        private bool _disposed;

        protected ClientFactory(ClientConfig<TService> clientConfig)
        {
            if (clientConfig == null)
            {
                throw new ArgumentNullException("clientConfig");
            }

            if (clientConfig.Service == null)
            {
                throw new ArgumentException("Missing service instance on client configuration.", "clientConfig");
            }

            this._clientConfig = clientConfig;

            // Example: an interval of 500 ms fails this check, so no timer is created and _timer
            // stays null; Dispose and the tick path both handle that.
            if (clientConfig.PollingInterval.Ticks >= ClientConfig<TService>.MinPollingInterval.Ticks)
            {
                this._timer = new Timer(this.TimerTick, null, clientConfig.PollingDueTime, TimeSpan.FromTicks(clientConfig.PollingInterval.Ticks));
            }
        }

        internal event EventHandler<EventArgs> PollingTick;

        internal TService Service
        {
            get { return this._clientConfig.Service; }
        }

        public void Dispose()
        {
            // The flag is set before the timer is disposed, so a callback that is already queued
            // returns early at the disposed check.
            this._disposed = true;

            var timer = this._timer;

            if (timer != null)
            {
                timer.Dispose();
            }
        }

        protected void ThrowIfDisposed()
        {
            if (this._disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        private void TimerTick(object stateInfo)
        {
            if (this._disposed)
            {
                return;
            }

            // Only the thread that moves the flag from 0 to 1 runs the handlers; a tick that
            // overlaps it is dropped, not queued.
            if (Interlocked.CompareExchange(ref _isPolling, 1, 0) != 0)
            {
                return;
            }

            try
            {
                var eh = this.PollingTick;
                if (eh == null)
                {
                    return;
                }

                eh(this, EventArgs.Empty);
            }
            catch (Exception)
            {
                // A failed tick is dropped; the next tick polls again.
            }
            finally
            {
                Interlocked.Exchange(ref _isPolling, 0);
            }
        }
    }
}
