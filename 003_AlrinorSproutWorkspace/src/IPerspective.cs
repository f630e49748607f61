using System;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Workspace {
    /// <summary>A perspective is a view into a catalog.</summary>
    /// <remarks>
    /// Each perspective has its own cache and notification service.
    /// Remark: This interface gets used via Addins.
    /// </remarks>
    public interface IPerspective : IDisposable {
        /// <summary>Provides access to the underlying catalog.</summary>
        IPersistenceCatalog Catalog { get; }

        /// <summary>Raised when the instance of the perspective gets disposed.</summary>
        WeakEvent<EventArgs> Disposing { get; }

        /// <summary>
        /// Provides the ability to build a name of a new <see cref="EntityWithNameAndId"/> based on a template.
        /// </summary>
        EntityNameBuilder NameBuilder { get; }

        /// <summary>Gets the event aggregator to be used for registering event delegates.</summary>
        /// <value>The event aggregator.</value>
        WeakEventAggregator EventAggregator { get; }

        /// <summary>Gets a value indicating whether the perspective is disposed.</summary>
        /// <value><c>true</c> if this instance is disposed; otherwise, <c>false</c>.</value>
        bool IsDisposed { get; }

        /// <summary>
        /// Holds a cache and is tightly coupled to this perspective instance.
        /// </summary>
        /// <remarks>The cache in the catalog must be cleared from here not from some other place.
        /// The cache can be disabled for testing purposes via sprout.xml.</remarks>
        QueryCache QueryCache { get; }

        /// <summary>
        /// The resolver is a mighty tool to resolve references to DomainObjects.
        /// </summary>
        ObjectReferenceResolver Resolver { get; }

        /// <summary>
        /// Gets the representation provider capable of building representations of any EntityReference.
        /// </summary>
        EntityRepresentationProvider RepresentationProvider { get; }

        /// <summary>
        /// Provides the <see cref="OrdinateProvider"/> used to generate the ordinates of <see cref="Point"/>.
        /// </summary>
        OrdinateProvider OrdinateProvider { get; }

        /// <summary>
        /// Provides the <see cref="ITransformationSetProvider"/> used to look up transformation parameters between <see cref="CoordinateSystem"/>.
        /// </summary>
        ITransformationSetProvider TransformationSetProvider { get; }

        /// <summary>
        /// Causes this instance to dispose itself and its underlying catalog.
        /// </summary>
        /// <seealso cref="IWorkspace.QueryForCatalog(string)" />
        void Close();

        /// <summary>Refreshes all Root this instance.</summary>
        void Refresh();
    }
}
