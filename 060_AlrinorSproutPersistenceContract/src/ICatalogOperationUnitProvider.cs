using Alrinor.Sprout.Model;

using Alrinor.Sprout.Utility.Events;

using System;

namespace Alrinor.Sprout.Persistence.Contracts
{
    /// <summary>
    /// Represents the interface of a <see cref="IEntity">entity</see> catalog operation unit provider.
    /// </summary>
    public interface ICatalogOperationUnitProvider : IEquatable<ICatalogOperationUnitProvider>, IDisposable
    {
        /// <summary>
        /// Creates a new catalog operation unit, allowing read operations.
        /// </summary>
        /// <returns>Catalog operation unit for read operation</returns>
        ICatalogOperationUnit BeginRead();

        /// <summary>
        /// Creates a new catalog operation unit, allowing read and write operations.
        /// </summary>
        /// <returns>Catalog operation unit for read and write operations</returns>
        ICatalogOperationUnit BeginReadWrite();

        /// <summary>
        /// Creates a new catalog operation unit, which tracks all modifications operations.
        /// </summary>
        /// <returns>Catalog operation unit for tracking</returns>
        ITrackingCatalogOperationUnit BeginChangeTracking();

        /// <summary>
        /// Copies all entities of the current catalog to a given catalog.
        /// </summary>
        /// <param name="targetCatalog">The catalog to copy all entities to.</param>
        /// <param name="includePredicate">Selects all tables which should be copied</param>
        /// <param name="excludePredicate">Selects all tables which should be excluded from copying</param>
        long Copy(ICatalogOperationUnitProvider targetCatalog, Func<string, bool> includePredicate, Func<string, bool> excludePredicate);

        /// <summary>
        /// Bridge that allow developers to trigger additional events or operations
        /// </summary>
        Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer { get; set; }

        /// <summary>
        /// Gets the <see cref="WeakEvent{T}">disposing</see> event that is raised when this catalog operation unit provider is about to be disposed.
        /// </summary>
        /// <value>The event that is raised when this catalog operation unit provider is about to be disposed.</value>
        WeakEvent<EventArgs> Disposing { get; }

        /// <summary>
        /// Gets the namespace.
        /// </summary>
        /// <value>The namespace.</value>
        string Namespace { get; }
    }
}
