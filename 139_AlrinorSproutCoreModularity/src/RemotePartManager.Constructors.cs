namespace Alrinor.Sprout.Core.Modularity
{
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;

    public sealed partial class RemotePartManager
    {
        /// <summary>
        /// Watches the container for export changes of the local catalogs' parts; parts registered
        /// from a remote source go to <paramref name="remoteCatalog"/>.
        /// </summary>
        public RemotePartManager(RemoteCatalog remoteCatalog, CompositionContainer container, params ComposablePartCatalog[] localCatalogs)
        {
            this.remoteCatalog = remoteCatalog;
            this.container = container;
            this.localCatalogs = localCatalogs;

            this.RefreshRemoteCapableParts();
            this.container.ExportsChanged += this.OnCatalogExportsChanged;
        }
    }
}
