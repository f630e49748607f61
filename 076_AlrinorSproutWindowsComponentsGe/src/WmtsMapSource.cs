namespace Alrinor.Sprout.Windows.Components.Geospatial;

using System;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts;

/// <summary>
/// The WMTS map source.
/// </summary>
public sealed partial class WmtsMapSource : BaseMapSource
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WmtsMapSource"/> class.
    /// </summary>
    /// <param name="wmtsServer">
    /// The wmts server.
    /// </param>
    /// <param name="wmtsLayer">
    /// The wmts layer.
    /// </param>
    public WmtsMapSource(WmtsServer wmtsServer, WmtsLayer wmtsLayer)
        : this(wmtsServer, wmtsLayer, null)
    {
    }

    /// <summary>
    /// Gets the boundaries for the map
    /// </summary>
    public override GeographicBoundingBox GeographicBoundingBox
    {
        get
        {
            // The bounds come straight from the layer, so they change if the layer's box is
            // changed.
            return this.wmtsLayer.GeographicBoundingBox;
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
        // The zoom is shifted down by one before the request is built, so a converted zoom of 1 is
        // requested as matrix 0.
        var zoom = this.ConvertTileToZoomLevel(tileLevel) - 1;
        // The operation encoding decides how the layer builds the request text from the format,
        // the zoom and the tile position.
        var tileRequest = WmtsLayer.GetMapRequest(this.wmtsLayer, this.wmtsOperationEncoding, this.tileRequestFormat, zoom, tilePositionX, tilePositionY);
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
    /// WMTS layer used to get data
    /// </summary>
    private readonly WmtsLayer wmtsLayer;

    /// <summary>
    /// WMTS operations encoding, REST or KVP
    /// </summary>
    private readonly WmtsOperationEncoding wmtsOperationEncoding;

    /// <summary>
    /// WMTS style used to get data
    /// </summary>
    private WmtsStyle wmtsStyle;
}
