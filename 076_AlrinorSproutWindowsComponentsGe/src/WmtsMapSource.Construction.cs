namespace Alrinor.Sprout.Windows.Components.Geospatial;

using System;
using System.Linq;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts;

/// <summary>
/// The construction of a WMTS map source: one layer (and style) of a server, in 256-pixel tiles from zoom level 1 to 20, requested
/// RESTful where the layer has a tile template, else by key-value pairs.
/// </summary>
public sealed partial class WmtsMapSource
{
    public WmtsMapSource(WmtsServer wmtsServer, WmtsLayer wmtsLayer, WmtsStyle wmtsStyle)
        : base(wmtsServer?.UserName, wmtsServer?.Password, MinZoomLevelValue, MaxZoomLevelValue, TileSize, TileSize)
    {
        if (wmtsServer == null) throw new ArgumentNullException(nameof(wmtsServer));
        this.wmtsLayer = wmtsLayer ?? throw new ArgumentNullException(nameof(wmtsLayer));
        this.wmtsStyle = wmtsStyle ?? wmtsLayer.Styles.Values.FirstOrDefault(s => s.IsDefault) ?? wmtsLayer.Styles.Values.FirstOrDefault();
        this.name = wmtsStyle == null
                        ? (string.IsNullOrEmpty(wmtsLayer.Title) ? wmtsLayer.Name : wmtsLayer.Title)
                        : WmtsLayer.GetLayerStyleKey(wmtsLayer, wmtsStyle);
        this.UniqueId = this.name;
        var style = this.wmtsStyle ?? new WmtsStyle(string.Empty);
        this.wmtsOperationEncoding = WmtsOperationEncoding.RESTful;
        this.tileRequestFormat = WmtsServer.GetMapRequestFormat(wmtsServer, wmtsLayer, style, WmtsOperationEncoding.RESTful);
        if (string.IsNullOrEmpty(this.tileRequestFormat))
        {
            this.wmtsOperationEncoding = WmtsOperationEncoding.KVP;
            this.tileRequestFormat = WmtsServer.GetMapRequestFormat(wmtsServer, wmtsLayer, style, WmtsOperationEncoding.KVP);
        }
    }
}
