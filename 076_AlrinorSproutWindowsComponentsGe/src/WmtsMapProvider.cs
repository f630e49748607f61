namespace Alrinor.Sprout.Windows.Components.Geospatial;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts;
using System;
using System.Linq;

/// <summary>
///     A map provider that takes a given WMTS server and loads up all of the map sources for it.
/// </summary>
public sealed class WmtsMapProvider : BaseMapProvider
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="WmtsMapProvider" /> class.
    /// </summary>
    /// <param name="wmtsServer">The WMTS server.</param>
    public WmtsMapProvider(WmtsServer wmtsServer)
    {
        if (wmtsServer is null)
        {
            throw new ArgumentNullException(nameof(wmtsServer));
        }

        // A server with no layer dictionary yields a provider with no map sources and no current
        // source.
        var layers = wmtsServer.Layers;
        if (layers == null)
        {
            return;
        }

        foreach (var layer in layers.Values.WhereNotNull())
        {
            // The title is preferred for the key and falls back to the name; a layer with neither
            // is skipped.
            var layerTitle = string.IsNullOrEmpty(layer.Title)
                                 ? layer.Name
                                 : layer.Title;
            if (string.IsNullOrEmpty(layerTitle))
            {
                continue;
            }

            if (layer.Styles.Count > 0)
            {
                foreach (var style in layer.Styles.Values)
                {
                    // Each style becomes its own map source, so one layer with three styles adds
                    // three entries.
                    var layerKey = WmtsLayer.GetLayerStyleKey(layer, style);
                    // The first source added under a key wins; later duplicates are dropped
                    // instead of making Add throw.
                    if (!MapSources.ContainsKey(layerKey))
                    {
                        MapSources.Add(layerKey, new WmtsMapSource(wmtsServer, layer, style));
                    }
                }
            }
            else
            {
                if (!MapSources.ContainsKey(layerTitle))
                {
                    MapSources.Add(layerTitle, new WmtsMapSource(wmtsServer, layer));
                }
            }
        }

        // The current source is only set when at least one source was added.
        if (MapSources.Keys.Count > 0)
        {
            CurrentMapSourceId = MapSources.Keys.First();
        }
    }
}
