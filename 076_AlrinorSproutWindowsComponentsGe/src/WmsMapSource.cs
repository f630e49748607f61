namespace Alrinor.Sprout.Windows.Components.Geospatial;

using System;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;

/// <summary>
/// The WMS map source.
/// </summary>
public sealed partial class WmsMapSource : BaseMapSource
{
    /// <summary>
    /// Gets the boundaries for the map
    /// </summary>
    public override GeographicBoundingBox GeographicBoundingBox
    {
        get
        {
            return this.wmsLayer.GeographicBoundingBox;
        }
    }

    /// <summary>
    /// Gets the name
    /// </summary>
    public override string Name
    {
        get
        {
            return this.name;
        }
    }

    /// <summary>
    /// Gets the request format may not be null
    /// </summary>
    public override string TileRequestFormat
    {
        get
        {
            return this.tileRequestFormat;
        }
    }

    /// <summary>
    /// Gets Uri for a given tile
    /// </summary>
    /// <param name="tileLevel">zoom level of the tile</param>
    /// <param name="tilePositionX">x coordinate of the tile</param>
    /// <param name="tilePositionY">y coordinate of the tile</param>
    /// <returns>Uri of the tile</returns>
    protected override Uri GetTile(int tileLevel, int tilePositionX, int tilePositionY)
    {
        var zoom = this.ConvertTileToZoomLevel(tileLevel) - 1;
        // The Y index is flipped so that row 0 is at the bottom; at zoom 2 there are 4 rows, so
        // row 0 becomes 3 and row 3 becomes 0.
        tilePositionY = (1 << zoom) - tilePositionY - 1;
        // The request uses the server's WMS version and the fixed 256 pixel tile size.
        var tileRequest = WmsLayer.GetMapRequest(this.wmsLayer, this.wmsServer.WmsVersion, this.tileRequestFormat, TileSize, zoom, tilePositionX, tilePositionY);
        // A null or empty request gives a null Uri instead of an exception from the Uri
        // constructor.
        if (string.IsNullOrEmpty(tileRequest))
        {
            return null;
        }

        return new Uri(tileRequest);
    }

    /// <summary>
    /// name of this map source
    /// </summary>
    private readonly string name;

    /// <summary>
    /// base url to get data from
    /// </summary>
    private readonly string tileRequestFormat;

    /// <summary>
    /// WMS layer used to get data
    /// </summary>
    private readonly WmsLayer wmsLayer;

    /// <summary>
    /// WMS server used to get data
    /// </summary>
    private readonly WmsServer wmsServer;
}
