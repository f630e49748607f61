using System;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The dispatcher object extensions.
    /// </summary>
    public static class DispatcherObjectExtensions
    {
        #region Static methods

        /// <summary>
        /// The invoke on owner.
        /// </summary>
        /// <param name="dispatcherObject">The dispatcher object.</param>
        /// <param name="action">The action.</param>
        /// <exception cref="ArgumentNullException">dispatcherObject</exception>
        /// <exception cref="ArgumentNullException">action</exception>
        public static void InvokeOnOwner(this DispatcherObject dispatcherObject, System.Action action)
        {
            if (dispatcherObject == null)
            {
                throw new ArgumentNullException(nameof(dispatcherObject));
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // On the owning thread the action runs inline. Elsewhere Invoke blocks the caller
            // until the owner's dispatcher has run it, and exceptions from the action are raised
            // in the caller.
            if (dispatcherObject.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcherObject.Dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// The invoke on owner async.
        /// </summary>
        /// <param name="dispatcherObject">The dispatcher object.</param>
        /// <param name="action">The action.</param>
        /// <exception cref="ArgumentNullException">dispatcherObject</exception>
        /// <exception cref="ArgumentNullException">action</exception>
        public static void InvokeOnOwnerAsync(this DispatcherObject dispatcherObject, System.Action action)
        {
            if (dispatcherObject == null)
            {
                throw new ArgumentNullException(nameof(dispatcherObject));
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // On the owning thread the action still runs synchronously before this method returns,
            // so callers cannot count on it being deferred. Only calls from other threads are
            // queued.
            if (dispatcherObject.CheckAccess())
            {
                action();
            }
            else
            {
                // This call returns at once. Exceptions thrown by the queued action are raised on
                // the dispatcher thread, not here.
                dispatcherObject.Dispatcher.BeginInvoke(action);
            }
        }

        /// <summary>
        /// The invoke on owner.
        /// </summary>
        /// <param name="dispatcherObject">The dispatcher object.</param>
        /// <param name="action">The action.</param>
        /// <typeparam name="T"></typeparam>
        /// <exception cref="ArgumentNullException">dispatcherObject</exception>
        /// <exception cref="ArgumentNullException">action</exception>
        public static void InvokeOnOwner<T>(
            this T dispatcherObject,
            Action<T> action) where T : DispatcherObject
        {
            if (dispatcherObject == null)
            {
                throw new ArgumentNullException(nameof(dispatcherObject));
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            if (dispatcherObject.CheckAccess())
            {
                action(dispatcherObject);
            }
            else
            {
                // The same instance is passed back through the closure, so the action gets a typed
                // reference without a cast.
                dispatcherObject.Dispatcher.Invoke(() => action(dispatcherObject));
            }
        }
        #endregion
    }
}
