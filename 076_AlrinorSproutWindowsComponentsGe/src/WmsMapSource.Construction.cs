namespace Alrinor.Sprout.Windows.Components.Geospatial;

using System;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;

/// <summary>
/// The construction of a WMS map source: one layer of a server, in 256-pixel tiles from zoom level 1 to 20, signed in as the server is.
/// </summary>
public sealed partial class WmsMapSource
{
    public WmsMapSource(WmsServer wmsServer, WmsLayer wmsLayer)
        : base(wmsServer?.UserName, wmsServer?.Password, MinZoomLevelValue, MaxZoomLevelValue, TileSize, TileSize)
    {
        this.wmsServer = wmsServer ?? throw new ArgumentNullException(nameof(wmsServer));
        this.wmsLayer = wmsLayer ?? throw new ArgumentNullException(nameof(wmsLayer));
        this.name = string.IsNullOrEmpty(wmsLayer.Title) ? wmsLayer.Name : wmsLayer.Title;
        this.UniqueId = this.name;
        this.tileRequestFormat = WmsServer.GetMapRequestFormat(wmsServer, wmsLayer, "EPSG:3857");
    }
}
