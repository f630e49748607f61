using System;
using System.Globalization;

using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Provides a base class for all implementations of the <see cref="ICatalogOperationUnitProvider"/> interface.
    /// </summary>
    public abstract class CatalogOperationUnitProvider : ICatalogOperationUnitProvider
    {
        /// <summary>
        /// Holds the disposing event publisher.
        /// </summary>
        private readonly WeakEventPublisher<EventArgs> disposing = new WeakEventPublisher<EventArgs>();

        /// <summary>
        /// Holds the entity manager factory.
        /// </summary>
        private IEntityManagerFactory entityManagerFactory;

        /// <summary>
        /// Holds a reference to the requested catalog operations.
        /// </summary>
        private Action<ICatalogOperationUnit, CatalogOperation, object> gatherer;

        /// <summary>
        /// Holds the catalog namespace.
        /// </summary>
        private string @namespace;

        /// <summary>
        /// Determines whether this instance is disposed.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Determines whether another catalog operation unit provider equals this instance.
        /// </summary>
        /// <param name="other">the catalog operation unit provider to check</param>
        /// <returns><see langword="true" /> if <paramref name="other"/> equals this instance;
        /// otherwise, <see langword="false" />.</returns>
        public abstract bool Equals(ICatalogOperationUnitProvider other);

        /// <summary>
        /// Initializes a provider that maps its data into the given namespace; the derived catalog sets
        /// the entity manager factory.
        /// </summary>
        protected CatalogOperationUnitProvider(string @namespace)
        {
            this.@namespace = @namespace;
        }

        /// <summary>
        /// Occurs when this instance is disposed.
        /// </summary>
        public WeakEvent<EventArgs> Disposing
        {
            get { return this.disposing; }
        }

        /// <summary>
        /// Gets an entity manager factory.
        /// </summary>
        /// <value>the entity manager factory</value>
        public IEntityManagerFactory EntityManagerFactory
        {
            get { return this.entityManagerFactory; }
            protected set { this.entityManagerFactory = value; }
        }

        /// <summary>
        /// Gets or sets a callback that accepts a catalog name, namespace and type together with an object that shall
        /// be gathered.
        /// </summary>
        /// <value>the callback that accepts gatherables</value>
        public Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer
        {
            get { return this.gatherer; }
            set { this.gatherer = value; }
        }

        /// <summary>
        /// Gets the namespace into which the catalog provider will map the data.
        /// </summary>
        /// <value>the catalog namespace</value>
        public string Namespace
        {
            get { return this.@namespace; }
            protected set { this.@namespace = value; }
        }

        /// <summary>
        /// Gets a value that determines whether this instance is disposed.
        /// </summary>
        /// <value><see langword="true" /> if this instance is disposed;
        /// otherwise, <see langword="false" />.</value>
        protected bool Disposed
        {
            get { return this.isDisposed; }
            private set { this.isDisposed = value; }
        }

        /// <summary>
        /// Start a change tracking unit.
        /// </summary>
        /// <returns>the tracking catalog operation unit</returns>
        public ITrackingCatalogOperationUnit BeginChangeTracking()
        {
            this.ThrowIfDisposed();

            return new TrackingCatalogOperationUnit(this.BeginReadWrite());
        }

        /// <summary>
        /// Start a catalog operation unit with read-only behavior.
        /// </summary>
        /// <returns>the catalog operation unit</returns>
        public ICatalogOperationUnit BeginRead()
        {
            this.ThrowIfDisposed();

            return new CatalogOperationUnit(CatalogOperationUnitBehaviors.ReadOnly, this);
        }

        /// <summary>
        /// Start a catalog operation unit with read and write behavior.
        /// </summary>
        /// <returns>the catalog operation unit</returns>
        public ICatalogOperationUnit BeginReadWrite()
        {
            this.ThrowIfDisposed();

            return new CatalogOperationUnit(CatalogOperationUnitBehaviors.Default, this);
        }

        /// <summary>
        /// Copies the contents of the catalog into the specified target catalog.
        /// </summary>
        /// <param name="targetCatalog">the target catalog</param>
        /// <param name="includePredicate">the optional include predicate</param>
        /// <param name="excludePredicate">the optional exclude predicate</param>
        /// <exception cref="T:System.ArgumentException">
        /// The specified <paramref name="targetCatalog"/> not implemented by <see cref="CatalogOperationUnit"/>.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// The specified <paramref name="targetCatalog"/> is <see langword="null" />.
        /// </exception>
        public long Copy(
            ICatalogOperationUnitProvider targetCatalog,
            Func<string, bool> includePredicate,
            Func<string, bool> excludePredicate)
        {
            // Copying a catalog into itself is rejected with the same ArgumentNullException as a
            // null target, because the source read-only unit and the target read-write unit would
            // share one provider.
            if (targetCatalog == null || this == targetCatalog)
            {
                throw new ArgumentNullException(nameof(targetCatalog));
            }

            this.ThrowIfDisposed();

            // The source unit is built directly rather than through BeginRead, so the disposed
            // check above is the only one made for the source.
            using (var sourceCatalogOperationUnit = new CatalogOperationUnit(
                CatalogOperationUnitBehaviors.ReadOnly,
                this))
            {
                // The target read-write unit is opened after the source unit and closed before it,
                // so both are live for the whole copy.
                using (var targetCatalogOperationUnit = targetCatalog.BeginReadWrite())
                {
                    // The copy needs the concrete CatalogOperationUnit type. A target provider
                    // that returns any other unit type is refused only after its unit has been
                    // opened, and the using block still disposes that unit.
                    var targetCatalog2 = targetCatalogOperationUnit as CatalogOperationUnit;
                    if (targetCatalog2 == null)
                    {
                        throw new ArgumentException(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                PersistenceResources.ErrorNotImplemented_ArgumentException,
                                targetCatalog.GetType()),
                            nameof(targetCatalog));
                    }

                    // The returned count comes from the unit-level copy. Either predicate may be
                    // null, and it is passed on unchanged.
                    return sourceCatalogOperationUnit.Copy(targetCatalog2, includePredicate, excludePredicate);
                }
            }
        }

        /// <summary>
        /// Releases all unmanaged resources and performs other cleanup operations before releasing managed resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> to release both managed and unmanaged resources;
        /// <see langword="false" /> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // A repeated Dispose call is a no-op, so listeners are notified at most once and the
            // factory is closed at most once.
            if (this.Disposed)
            {
                return;
            }

            // Listeners are notified before the factory closes, so handlers can still use this
            // provider's entity manager factory while handling the event.
            this.disposing.Publish(this, EventArgs.Empty);
            // The factory is closed only on the managed path. It must have been set by a derived
            // class before Dispose runs, because a null factory throws here.
            if (disposing)
            {
                // Clean up entity manager factory
                this.EntityManagerFactory.Close();
            }

            // The flag is set last. If a handler or Close throws, the instance stays not disposed
            // and a later Dispose repeats the notification.
            this.Disposed = true;
        }

        /// <summary>
        /// Performs verification on the disposed status.
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">This instance has been disposed.</exception>
        protected void ThrowIfDisposed()
        {
            // Every Begin method and Copy call this first, so no new unit can be started once
            // disposal has completed.
            if (this.Disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
    }
}
