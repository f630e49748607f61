using System;
using System.Collections.Concurrent;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Keeps one context per perspective instance, because the cache compares keys by identity. An
    /// entry is removed when its perspective raises Disposing.
    /// </summary>
    public sealed class DomainItemViewModelContextProvider : IWeakEventListener<EventArgs>
    {
        /// <summary>
        /// The instance field
        /// </summary>
        private static readonly Lazy<DomainItemViewModelContextProvider> InstanceField =
            new Lazy<DomainItemViewModelContextProvider>(() => new DomainItemViewModelContextProvider());

        /// <summary>
        /// The context cache field.
        /// </summary>
        private readonly ConcurrentDictionary<IPerspective, DomainItemViewModelContext> contextCache =
            new ConcurrentDictionary<IPerspective, DomainItemViewModelContext>(IdentityComparer<IPerspective>.Instance);

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static DomainItemViewModelContextProvider Instance => InstanceField.Value;

        /// <summary>
        /// Gets the view model context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>DomainItemViewModelContext.</returns>
        /// <exception cref="System.ArgumentNullException">context</exception>
        public DomainItemViewModelContext GetViewModelContext(IDocumentContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // With ConcurrentDictionary, the factory can run more than once when calls race. A
            // losing context may then still subscribe to Disposing, although only one context is
            // kept.
            return this.contextCache.GetOrAdd(context.Perspective, a => this.CreateDomainItemViewModelContext(context));
        }

        /// <summary>
        /// Listens the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        void IWeakEventListener<EventArgs>.Listen(object sender, EventArgs message)
        {
            var perspective = sender as IPerspective;
            if (perspective == null)
            {
                return;
            }

            // Only the EventArgs.Empty instance, compared by reference, is taken as the disposing
            // signal. Any other message is ignored.
            if (message != EventArgs.Empty)
            {
                return;
            }

            // The entry is removed before unsubscribing. A later GetViewModelContext for the same
            // perspective would create a new context and subscribe again.
            this.contextCache.TryRemove(perspective, out _);

            // When we get a disposed event from pespective, we remove old cached context and unsubscribe from it.
            perspective.Disposing.Unsubscribe(this);
        }

        /// <summary>
        /// Creates the domain item view model context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>DomainItemViewModelContext.</returns>
        private DomainItemViewModelContext CreateDomainItemViewModelContext(IDocumentContext context)
        {
            // Subscribe to the Disposing event of Perspective to remove cached contexts.
            context.Perspective.Disposing.Subscribe(this);

            return new DomainItemViewModelContext(context);
        }
    }
}
