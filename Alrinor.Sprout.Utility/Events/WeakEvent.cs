/*
 * Keeps a list of subscriptions, each holding its listener or its handler's target through a
 * WeakReference; a handler subscription also keeps the handler's MethodInfo but not the delegate.
 * The subclass-facing Raise prunes dead entries under the lock, copies the list, then delivers
 * outside the lock. This lets a handler subscribe or unsubscribe during delivery without deadlock
 * and without changing the current round.
 */
namespace Alrinor.Sprout.Utility.Events
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// An event that holds its subscribers weakly: a listener or a handler's target that is no
    /// longer referenced elsewhere is dropped instead of being kept alive. A handler without a
    /// target (a static method) is held strongly.
    /// </summary>
    public class WeakEvent<T>
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public void Subscribe(IWeakEventListener<T> listener)
        {
            if (listener == null)
            {
                throw new ArgumentNullException(nameof(listener));
            }

            // A listener subscription has no method, which is how Deliver knows to call Listen.
            this.Add(new Subscription(listener, null));
        }

        public void Subscribe(Action<object, T> handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            // The delegate itself is not stored, so the handler lives only as long as something
            // else references its target.
            this.Add(new Subscription(handler.Target, handler));
        }

        /// <summary>
        /// Removes the listener, or every handler whose target it is.
        /// </summary>
        public void Unsubscribe(object listener)
        {
            lock (this.subscriptions)
            {
                // Dead subscriptions are removed in the same pass.
                this.subscriptions.RemoveAll(s => !s.IsAlive || ReferenceEquals(s.Target, listener));
            }
        }

        /// <summary>
        /// Delivers the message to each living subscriber, in subscription order.
        /// </summary>
        protected void Raise(object sender, T message)
        {
            List<Subscription> current;
            lock (this.subscriptions)
            {
                this.subscriptions.RemoveAll(s => !s.IsAlive);
                // Delivery runs over this copy, so changes handlers make to the list take effect
                // from the next Raise.
                current = this.subscriptions.ToList();
            }

            foreach (var subscription in current)
            {
                subscription.Deliver(sender, message);
            }
        }

        private void Add(Subscription subscription)
        {
            lock (this.subscriptions)
            {
                this.subscriptions.Add(subscription);
            }
        }

        private sealed class Subscription
        {
            private readonly WeakReference target;
            private readonly Action<object, T> staticHandler;
            private readonly MethodInfo method;

            public Subscription(object target, Action<object, T> handler)
            {
                if (target == null)
                {
                    this.staticHandler = handler;
                    return;
                }

                this.target = new WeakReference(target);
                this.method = handler?.Method;
            }

            public object Target => this.target?.Target;

            /// <summary>
            /// A subscription with a static handler is always alive.
            /// </summary>
            public bool IsAlive => this.staticHandler != null || this.target.IsAlive;

            public void Deliver(object sender, T message)
            {
                if (this.staticHandler != null)
                {
                    this.staticHandler(sender, message);
                    return;
                }

                // The target is read once into a local, so it cannot be collected between the null
                // check and the call.
                var current = this.target.Target;
                if (current == null)
                {
                    return;
                }

                if (this.method == null)
                {
                    ((IWeakEventListener<T>)current).Listen(sender, message);
                }
                else
                {
                    try
                    {
                        // Calls the method on the current target through reflection; the catch
                        // rethrows the handler's own exception with its stack trace instead of the
                        // reflection wrapper.
                        this.method.Invoke(current, new[] { sender, message });
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
        }
    }
}
