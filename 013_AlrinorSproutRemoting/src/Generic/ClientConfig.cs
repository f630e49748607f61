/*
 * Holds the settings a ClientFactory reads once, in its constructor: the service instance, which
 * must be non-null by then, and the due time and interval of the polling timer.
 */
namespace Alrinor.Sprout.Remoting.Generic
{
    using System;

    public abstract class ClientConfig<TService>
        where TService : class
    {
        /// <summary>
        /// An interval below this does not get raised to the minimum; ClientFactory creates no
        /// timer for it, so that client never polls.
        /// </summary>
        public static readonly TimeSpan MinPollingInterval = TimeSpan.FromSeconds(1);

        private TimeSpan _pollingDueTime;
        private TimeSpan _pollingInterval;
        private TService _service;

        protected ClientConfig()
        {
            // The due time starts at one second, but the interval stays zero, so polling stays off
            // until PollingInterval is set to at least one second.
            this._pollingDueTime = TimeSpan.FromSeconds(1);
        }

        public TimeSpan PollingDueTime
        {
            get
            {
                return this._pollingDueTime;
            }

            set
            {
                this._pollingDueTime = value;
            }
        }

        public TimeSpan PollingInterval
        {
            get
            {
                return this._pollingInterval;
            }

            set
            {
                this._pollingInterval = value;
            }
        }

        public TService Service
        {
            get
            {
                return this._service;
            }

            set
            {
                this._service = value;
            }
        }
    }
}
