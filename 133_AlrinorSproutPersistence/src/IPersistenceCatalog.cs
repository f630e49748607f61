using System;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Operations;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// The common contract for global and project catalogs. Units returned by BeginRead,
    /// BeginReadWrite and BeginChangeTracking are IDisposable, and the caller owns them.
    /// </summary>
    public interface IPersistenceCatalog : IDisposable
    {
        /// <summary>
        ///     Gets the disposing event.
        /// </summary>>
        WeakEvent<EventArgs> Disposing { get; }

        /// <summary>
        ///     Operations gatherer.
        /// </summary>
        Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer { get; set; }

        /// <summary>
        ///     Operations history.
        /// </summary>
        IOperationHistory History { get; }

        /// <summary>
        ///     Gets the namespace of this catalog.
        /// </summary>
        string Namespace { get; }

        /// <summary>
        ///     Gets the settings event aggregator for this catalog settings.
        /// </summary>
        SettingsEventAggregator SettingsEventAggregator { get; }

        /// <summary>
        ///     Gets this catalog's storage reference.
        /// </summary>
        IStorageReference Storage { get; }

        /// <summary>
        /// Applies a change tracking unit over a catalog operation unit.
        /// </summary>
        ITrackingCatalogOperationUnit BeginChangeTracking();

        /// <summary>
        /// Begins a catalog operation unit for reading.
        /// </summary>
        ICatalogOperationUnit BeginRead();
        /// <summary>
        /// Begins a catalog operation unit for reading and writing.
        /// </summary>
        ICatalogOperationUnit BeginReadWrite();

        /// <summary>
        /// Copies the repository type from the source to the target
        /// </summary>
        /// <typeparam name="TEntity">The type to migrate</typeparam>
        /// <param name="targetCatalog">target persistence catalog</param>
        /// <returns>The number of records copied.</returns>
        long Copy<TEntity>(IPersistenceCatalog targetCatalog)
        where TEntity : class, IEntity;
    }
}
