/*
 * Turns each polling tick of a client factory into typed notifications. The constructor hooks the
 * factory's PollingTick; on every tick the subclass builds arguments in CreatePollingEventArgs,
 * and Publish hands them first to weak listeners added by Subscribe, then to strongly held
 * PollingTick handlers. Dispose unhooks the factory once.
 */
namespace Alrinor.Sprout.Remoting.Generic
{
    using System;
    using Alrinor.Sprout.Utility.Events;

    internal abstract class Client<TService, TPollingEventArgs> : ClientBase<TService>, IDisposable
        where TService : class
    {
        private readonly WeakEventAggregator eventAggregator;
        private bool disposed;
        private EventHandler<TPollingEventArgs> pollingTick;
        private readonly WeakEvent<TPollingEventArgs> pollingEvent;

        protected Client(ClientFactory<TService> factory)
            : base(factory)
        {
            this.eventAggregator = new WeakEventAggregator();
            this.pollingEvent = new WeakEventPublisher<TPollingEventArgs>(this.eventAggregator);
            // The factory's event now references this client until Dispose removes the handler.
            this.Factory.PollingTick += this.FactoryPollingTick;
        }

        protected event EventHandler<TPollingEventArgs> PollingTick
        {
            add
            {
                // Lock-free add: combine onto the value read and swap only if the field still
                // holds it; if another thread changed it meanwhile, the loop retries on the new
                // value.
                EventHandler<TPollingEventArgs> comparand = this.pollingTick;
                EventHandler<TPollingEventArgs> callback;
                do
                {
                    callback = comparand;
                    EventHandler<TPollingEventArgs> value2 = (EventHandler<TPollingEventArgs>)Delegate.Combine(callback, value);
                    comparand = System.Threading.Interlocked.CompareExchange<EventHandler<TPollingEventArgs>>(ref this.pollingTick, value2, callback);
                }
                while (comparand != callback);
            }

            remove
            {
                // Same retry loop; Delegate.Remove drops the last matching entry and leaves the
                // list unchanged if the handler is absent.
                EventHandler<TPollingEventArgs> comparand = this.pollingTick;
                EventHandler<TPollingEventArgs> callback;
                do
                {
                    callback = comparand;
                    EventHandler<TPollingEventArgs> value2 = (EventHandler<TPollingEventArgs>)Delegate.Remove(callback, value);
                    comparand = System.Threading.Interlocked.CompareExchange<EventHandler<TPollingEventArgs>>(ref this.pollingTick, value2, callback);
                }
                while (comparand != callback);
            }
        }

        protected WeakEvent<TPollingEventArgs> PollingEvent
        {
            get { return this.pollingEvent; }
        }

        public virtual void Dispose()
        {
            // A repeated call is a no-op, so the handler is removed from the factory at most once.
            if (!this.disposed)
            {
                this.Factory.PollingTick -= this.FactoryPollingTick;
                this.disposed = true;
            }
        }

        protected abstract TPollingEventArgs CreatePollingEventArgs();

        protected virtual void Publish(TPollingEventArgs eventArgs)
        {
            // Null arguments publish nothing; the cast below holds because the constructor stores
            // a WeakEventPublisher.
            if (eventArgs != null)
            {
                ((WeakEventPublisher<TPollingEventArgs>)this.pollingEvent).Publish(this, eventArgs);
                // Copied into a local so a concurrent remove that empties the field cannot null it
                // between the check and the call.
                EventHandler<TPollingEventArgs> handler = this.pollingTick;
                if (handler != null)
                {
                    handler(this, eventArgs);
                }
            }
        }

        protected void Subscribe(IWeakEventListener<TPollingEventArgs> listener)
        {
            this.PollingEvent.Subscribe(listener);
        }

        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        protected void Unsubscribe(IWeakEventListener<TPollingEventArgs> listener)
        {
            this.PollingEvent.Unsubscribe(listener);
        }

        /// <summary>
        /// Ignores the factory's sender and arguments; the payload comes entirely from the
        /// subclass.
        /// </summary>
        private void FactoryPollingTick(object sender, EventArgs args)
        {
            this.Publish(this.CreatePollingEventArgs());
        }
    }
}
