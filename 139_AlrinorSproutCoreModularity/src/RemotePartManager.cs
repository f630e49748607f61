/*
 * Keeps a snapshot of the local-catalog parts whose exports qualify for remote use, and passes
 * batches of externally supplied parts into a RemoteCatalog. When the container reports export
 * changes, the handler filters the added and removed exports and maps them back to the local parts
 * that own them. If any parts match, it rebuilds the RemoteCapableParts snapshot and raises
 * RemoteCapablePartsChanged with those parts. RegisterParts and UnregisterParts send only
 * non-empty batches to the RemoteCatalog, which raises its own Changing and Changed events around
 * the list update. After Dispose, the register methods throw and container export changes are no
 * longer handled.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Linq;

    using NLog;

    /// <summary>
    /// Defines the <see cref="RemotePartManager" />.
    /// </summary>
    public sealed partial class RemotePartManager : IRemotePartManager, IDisposable
    {
        /// <summary>
        /// Defines the Logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Defines the container.
        /// </summary>
        private readonly CompositionContainer container;

        /// <summary>
        /// Defines the localCatalogs.
        /// </summary>
        private readonly ComposablePartCatalog[] localCatalogs;

        /// <summary>
        /// Defines the remoteCatalog.
        /// </summary>
        private readonly RemoteCatalog remoteCatalog;

        /// <summary>
        /// Defines the disposed.
        /// </summary>
        private bool disposed;

        #region IRemotePart

        /// <summary>
        /// The RemoteCapablePartsChanged.
        /// </summary>
        public event EventHandler<ComposablePartCatalogChangeEventArgs> RemoteCapablePartsChanged;

        /// <summary>
        /// Gets the RemoteCapableParts.
        /// </summary>
        public IEnumerable<ComposablePartDefinition> RemoteCapableParts { get; private set; }

        #endregion

        #region IDispose

        /// <summary>
        /// The Dispose.
        /// </summary>
        public void Dispose()
        {
            // Only the first call does any work, so later calls are no-ops.
            if (!disposed)
            {
                // Once detached, container export changes no longer refresh the snapshot or raise
                // RemoteCapablePartsChanged.
                this.container.ExportsChanged -= this.OnCatalogExportsChanged;

                disposed = true;
            }
        }

        #endregion

        #region IRemoteParts

        /// <summary>
        /// The RegisterParts.
        /// </summary>
        /// <param name="partDefinitions">The partDefinitions<see cref="IEnumerable{ComposablePartDefinition}"/>.</param>
        public void RegisterParts(IEnumerable<ComposablePartDefinition> partDefinitions)
        {
            this.ThrowIfDisposed();

            // Materialising once lets the count check and the catalog work on the same items
            // without enumerating the source twice.
            var parts = partDefinitions.ToList();

            // An empty batch is skipped, so no log entry is written and the catalog raises no
            // Changing or Changed events with empty sets.
            if (parts.Count > 0)
            {
                Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, "Registering parts {0}...", parts.Count);

                this.remoteCatalog.AddParts(parts);
            }
        }

        /// <summary>
        /// The UnregisterParts.
        /// </summary>
        /// <param name="partDefinitions">The partDefinitions<see cref="IEnumerable{ComposablePartDefinition}"/>.</param>
        public void UnregisterParts(IEnumerable<ComposablePartDefinition> partDefinitions)
        {
            this.ThrowIfDisposed();

            var parts = partDefinitions.ToList();

            // As in RegisterParts, an empty batch raises no catalog events.
            if (parts.Count > 0)
            {
                Logger.Debug(System.Globalization.CultureInfo.InvariantCulture, "Unregistering parts {0}...", parts.Count);

                this.remoteCatalog.RemoveParts(parts);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The OnCatalogExportsChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="ExportsChangeEventArgs"/>.</param>
        private void OnCatalogExportsChanged(object sender, ExportsChangeEventArgs e)
        {
            // Only exports that pass IsRemoteCompatible count; a change made up only of other
            // exports triggers nothing.
            var addedExports = e.AddedExports.Where(this.IsRemoteCompatible).ToList();
            var removedExports = e.RemovedExports.Where(this.IsRemoteCompatible).ToList();

            // Parts are found by testing each part's ExportDefinitions against the filtered
            // exports with Contains, which uses default equality. For example, if the one added
            // export belongs to part A, diffAdded is [A]. SelectMany does not remove duplicates,
            // so a part present in two catalogs is listed twice.
            var diffAdded = this.localCatalogs.SelectMany(c => c.Parts).Where(p => p.ExportDefinitions.Any(addedExports.Contains)).ToList();
            var diffRemoved = this.localCatalogs.SelectMany(c => c.Parts).Where(p => p.ExportDefinitions.Any(removedExports.Contains)).ToList();

            // If no local part owns a filtered export, the snapshot and the event are both left as
            // they are.
            if (diffAdded.Count > 0 || diffRemoved.Count > 0)
            {
                // The refresh comes before the event so that handlers reading RemoteCapableParts
                // see the updated list.
                this.RefreshRemoteCapableParts();

                this.OnRemoteCapablePartsChanged(this, new ComposablePartCatalogChangeEventArgs(diffAdded, diffRemoved, null));
            }
        }

        /// <summary>
        /// The OnRemoteCapablePartsChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="ComposablePartCatalogChangeEventArgs"/>.</param>
        private void OnRemoteCapablePartsChanged(object sender, ComposablePartCatalogChangeEventArgs e)
        {
            // Copying the delegate first means a handler removed after the null check cannot cause
            // a null invocation.
            var evt = this.RemoteCapablePartsChanged;

            if (evt != null)
            {
                evt(sender, e);
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// The IsRemoteCompatible.
        /// </summary>
        /// <param name="e">The e<see cref="ExportDefinition"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool IsRemoteCompatible(ExportDefinition e)
        {
            // An export qualifies only when IsRemoteCapable is true and HasRemoteOrigin is false,
            // so exports marked as having a remote origin are excluded.
            return e.IsRemoteCapable() && e.HasRemoteOrigin() == false;
        }

        /// <summary>
        /// The RefreshRemoteCapableParts.
        /// </summary>
        private void RefreshRemoteCapableParts()
        {
            // The whole list is rebuilt from every local catalog instead of applying the diff. A
            // part is included if any one of its exports qualifies.
            this.RemoteCapableParts = this.localCatalogs.SelectMany(c => c.Parts).Where(p => p.ExportDefinitions.Any(this.IsRemoteCompatible)).ToList();
        }

        /// <summary>
        /// The ThrowIfDisposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        #endregion
    }
}
