using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Provides the foundation for a perspective.
    /// </summary>
    /// <typeparam name="T"> The type of the persistence catalog.
    /// </typeparam>
    public abstract class Perspective<T> : IPerspective, IDisposable where T : IPersistenceCatalog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Perspective{T}"/> class.
        /// </summary>
        /// <param name="catalog"> The persistence catalog.
        /// </param>
        protected Perspective(T catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            this.catalog = catalog;

            // Both the query cache and the maintenance manager are built only when first used, so
            // a perspective that never touches them never creates them.
            queryCache = new Lazy<QueryCache>(CreateQueryCache);
            maintenanceManager = new Lazy<MaintenanceManager>(CreateMaintenanceManager);

            // Adjust the publisher to use the aggregator
            disposing = new WeakEventPublisher<EventArgs>(EventAggregator);
            queryCacheLoaded = new WeakEventPublisher<QueryCacheLoadedEventArgs>(EventAggregator);
        }

        /// <summary>
        /// Gets the persistence catalog.
        /// </summary>
        public T Catalog
        {
            get
            {
                // Catalog, MaintenanceManager, QueryCache and Resolver all throw once the
                // perspective is disposed. Disposing, EventAggregator and IsDisposed can still be
                // read afterwards.
                ThrowIfDisposed();
                return catalog;
            }
        }
        /// <summary>
        /// Gets an event that is raised when the perspective is being disposed.
        /// </summary>
        public WeakEvent<EventArgs> Disposing
        {
            get
            {
                return disposing;
            }
        }
        /// <summary>
        /// Gets an event aggregator.
        /// </summary>
        public WeakEventAggregator EventAggregator { get; } = new WeakEventAggregator();
        /// <summary>
        /// Gets a value indicating whether the perspective has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return isDisposed;
            }
            private set
            {
                isDisposed = value;
            }
        }
        /// <summary>
        /// Gets the maintenance manager.
        /// </summary>
        public MaintenanceManager MaintenanceManager
        {
            get
            {
                ThrowIfDisposed();
                return maintenanceManager.Value;
            }
        }
        /// <summary>
        /// Gets the entity name builder.
        /// </summary>
        public virtual EntityNameBuilder NameBuilder
        {
            get
            {
                // These virtual providers return null unless a derived perspective overrides them,
                // so callers must handle null.
                return null;
            }
        }
        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        public virtual OrdinateProvider OrdinateProvider
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Gets the query cache.
        /// </summary>
        public QueryCache QueryCache
        {
            get
            {
                ThrowIfDisposed();
                return queryCache.Value;
            }
        }
        /// <summary>
        /// Gets the entity representation provider.
        /// </summary>
        public virtual EntityRepresentationProvider RepresentationProvider
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Gets the object reference resolver.
        /// </summary>
        public ObjectReferenceResolver Resolver
        {
            get
            {
                ThrowIfDisposed();
                return this.resolver;
            }
        }
        /// <summary>
        /// Gets the transformation set provider.
        /// </summary>
        public virtual ITransformationSetProvider TransformationSetProvider
        {
            get
            {
                return null;
            }
        }
        #region Explicit Interface
        IPersistenceCatalog IPerspective.Catalog
        {
            get
            {
                return Catalog;
            }
        }
        #endregion

        /// <summary>
        /// Closes the perspective.
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// Disposes the perspective.
        /// </summary>
        public virtual void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            // Disposing is published before the catalog is disposed, so handlers can still use the
            // catalog. IsDisposed is still false at this point, so the guarded getters do not
            // throw inside the handlers.
            disposing.Publish(this, EventArgs.Empty);
            // If disposing the catalog throws, IsDisposed stays false and a later Dispose
            // publishes Disposing a second time.
            catalog.TryDispose();
            IsDisposed = true;
        }

        /// <summary>
        /// Refreshes the perspective.
        /// </summary>
        public virtual void Refresh()
        {
            ThrowIfDisposed();

            // Checking IsValueCreated stops a refresh from building a cache that was never used
            // just to clear it.
            if (queryCache.IsValueCreated)
            {
                queryCache.Value.Clear();
            }
        }

        /// <summary>
        /// Throws an <see cref="ObjectDisposedException"/> if the perspective has been disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                // The exception carries the runtime type name, so the derived perspective that was
                // disposed is the one reported.
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        /// <summary>
        /// Called when the query cache has been loaded.
        /// </summary>
        private void OnQueryCacheLoaded(object sender, EventArgs e)
        {
            queryCacheLoaded.Publish(this, new QueryCacheLoadedEventArgs());
        }

        /// <summary>
        /// Creates the query cache.
        /// </summary>
        /// <returns> The new query cache.
        /// </returns>
        private QueryCache CreateQueryCache()
        {
            // The cache is registered with the resolver before it is returned, so any cache handed
            // out through QueryCache already takes part in reference resolution.
            var cache = CreateQueryCache(catalog);
            resolver.RegisterResolver(cache);
            // The cache's Loaded event is passed on as queryCacheLoaded through the aggregator.
            // The handler is never removed, so the cache keeps a reference to this perspective.
            cache.Loaded += OnQueryCacheLoaded;
            return cache;
        }

        /// <summary>
        /// Creates the maintenance manager.
        /// </summary>
        /// <returns> The new maintenance manager.
        /// </returns>
        private MaintenanceManager CreateMaintenanceManager()
        {
            // The catalog is passed to MaintenanceManager, whose constructor takes an
            // ICatalogOperationUnitProvider, so it must serve as that provider here.
            return new MaintenanceManager(catalog);
        }

        /// <summary>
        /// Creates a new query cache.
        /// </summary>
        /// <param name="catalog"> The persistence catalog.
        /// </param>
        /// <returns>
        /// A new query cache.
        /// </returns>
        protected abstract QueryCache CreateQueryCache(T catalog);

        #region Fields
        private readonly T catalog;
        private readonly WeakEventPublisher<EventArgs> disposing;
        private readonly WeakEventPublisher<QueryCacheLoadedEventArgs> queryCacheLoaded;
        private readonly Lazy<MaintenanceManager> maintenanceManager;
        private readonly Lazy<QueryCache> queryCache;
        private readonly ObjectReferenceResolver resolver = new ObjectReferenceResolver();
        private bool isDisposed;
        #endregion
    }
}
