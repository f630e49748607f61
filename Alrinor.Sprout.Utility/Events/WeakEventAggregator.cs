namespace Alrinor.Sprout.Utility.Events
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Routes published messages to weakly held listeners by message type: a listener gets every
    /// message assignable to a T for which it implements IWeakEventListener of T.
    /// </summary>
    public sealed class WeakEventAggregator
    {
        private readonly List<WeakReference> listeners = new List<WeakReference>();

        private readonly Dictionary<Type, object> handlerEvents = new Dictionary<Type, object>();

        /// <summary>
        /// Subscribes the object for each IWeakEventListener it implements; a second subscription
        /// of the same object is ignored.
        /// </summary>
        public void Subscribe(object listener)
        {
            if (listener == null)
            {
                throw new ArgumentNullException(nameof(listener));
            }

            lock (this.listeners)
            {
                if (!this.listeners.Any(l => ReferenceEquals(l.Target, listener)))
                {
                    this.listeners.Add(new WeakReference(listener));
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for messages of type T; its target is held weakly.
        /// </summary>
        public void Subscribe<T>(Action<object, T> handler)
        {
            this.HandlerEvent<T>().Subscribe(handler);
        }

        public void Unsubscribe(object listener)
        {
            lock (this.listeners)
            {
                this.listeners.RemoveAll(l => !l.IsAlive || ReferenceEquals(l.Target, listener));
            }

            List<object> events;
            lock (this.handlerEvents)
            {
                events = this.handlerEvents.Values.ToList();
            }

            // Through reflection, not dynamic: the binder can't reach a WeakEvent<T> whose T is internal.
            foreach (var handlerEvent in events)
            {
                handlerEvent.GetType().GetMethod(nameof(WeakEvent<object>.Unsubscribe), new[] { typeof(object) }).Invoke(handlerEvent, new[] { listener });
            }
        }

        public void Publish<T>(object sender, T message)
        {
            List<object> current;
            lock (this.listeners)
            {
                this.listeners.RemoveAll(l => !l.IsAlive);
                current = this.listeners.Select(l => l.Target).Where(t => t != null).ToList();
            }

            foreach (var listener in current)
            {
                if (listener is IWeakEventListener<T> typed)
                {
                    typed.Listen(sender, message);
                }
            }

            object handlerEvent;
            lock (this.handlerEvents)
            {
                this.handlerEvents.TryGetValue(typeof(T), out handlerEvent);
            }

            (handlerEvent as WeakEventPublisher<T>)?.Publish(sender, message);
        }

        private WeakEventPublisher<T> HandlerEvent<T>()
        {
            lock (this.handlerEvents)
            {
                if (!this.handlerEvents.TryGetValue(typeof(T), out var handlerEvent))
                {
                    handlerEvent = new WeakEventPublisher<T>();
                    this.handlerEvents.Add(typeof(T), handlerEvent);
                }

                return (WeakEventPublisher<T>)handlerEvent;
            }
        }
    }
}
