namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Geomatics.Geospatial.Wms;

    /// <summary>
    /// Provides a class for providing a WMS map source capable of rendering map tiles.
    /// </summary>
    public sealed class WmsMapProvider : BaseMapProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmsMapProvider" /> class.
        /// </summary>
        /// <param name="wmsServer">A <see cref="WmsServer"/> instance to be used as a data source.</param>
        /// <param name="combineLayers">true to create a single map source for the root layer; otherwise, false.</param>
        public WmsMapProvider(WmsServer wmsServer, bool combineLayers)
        {
            if (wmsServer == null)
            {
                throw new ArgumentNullException("wmsServer");
            }

            WmsLayer rootLayer = wmsServer.Layer;

            if (rootLayer == null)
            {
                return;
            }

            // A single source is built from the root layer when combining is requested or when the
            // root has no child layers.
            if (rootLayer.Layers.Count > 0 && !combineLayers)
            {
                // Only layers that support EPSG:3857 are used.
                foreach (WmsLayer layer in rootLayer.Layers.Where(l => l != null && l.CrsCodes.Contains("EPSG:3857")))
                {
                    // The title is preferred as the display key. The name is used only when the
                    // title is null or empty.
                    string mapSourceKey = string.IsNullOrEmpty(layer.Title) ? layer.Name : layer.Title;

                    if (string.IsNullOrEmpty(mapSourceKey))
                    {
                        // Layers with neither a title nor a name cannot be keyed, so they are
                        // skipped.
                        continue;
                    }

                    if (base.MapSources.ContainsKey(mapSourceKey))
                    {
                        // When two layers share a key, the first one added is kept and later ones
                        // are ignored.
                        continue;
                    }

                    base.MapSources.Add(mapSourceKey, new WmsMapSource(wmsServer, layer));
                }
            }
            else
            {
                // If the layer doesn't support EPSG:3857 then skip it
                if (rootLayer.CrsCodes.Contains("EPSG:3857"))
                {
                    // The root layer is keyed by its title alone, with no fallback to the name.
                    base.MapSources.Add(rootLayer.Title, new WmsMapSource(wmsServer, rootLayer));
                }
            }

            if (base.MapSources.Keys.Count <= 0)
            {
                // When no layer qualifies, CurrentMapSourceId is left unset.
                return;
            }

            // The first key in the collection becomes the initially selected source.
            this.CurrentMapSourceId = base.MapSources.Keys.First();
        }
    }
}
