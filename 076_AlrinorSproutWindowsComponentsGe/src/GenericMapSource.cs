namespace Alrinor.Sprout.Windows.Components.Geospatial;

using Alrinor.Sprout.Geomatics.Geospatial;
using System;
using System.Security;

/// <summary>
///     Wrapper for custom map sources like MapQuest, or private tile servers.
/// </summary>
public sealed class GenericMapSource : BaseMapSource
{
    /// <summary>
    ///     constructor. Sets basic properties
    /// </summary>
    /// <param name="name">Name for this map source.</param>
    /// <param name="address">Base url to load tiles from, minus parameter related to position and zoom level</param>
    /// <param name="userName">User name for HTTP Basic authentication, or null if not needed</param>
    /// <param name="password">Password for HTTP Basic authentication, or null if not needed</param>
    public GenericMapSource(string name, string address, string userName, SecureString password)
        : base(userName, password, 1, 20, 256, 256)
    {
        // The address is a composite format string: {0} is the zoom, {1} is the tile X and {2} is
        // the tile Y.
        this.tileRequestFormat = address;
        this.name = name;
        this.UniqueId = name;
    }

    /// <summary>
    ///     Gets the boundaries for the map
    /// </summary>
    public override GeographicBoundingBox GeographicBoundingBox
    {
        get
        {
            GeographicBoundingBox geographicBoundingBox = new GeographicBoundingBox();
            geographicBoundingBox.EastBoundLongitude = 180.0;
            geographicBoundingBox.WestBoundLongitude = -180.0;
            // 85.05112878 degrees is the latitude limit of the square Web Mercator world, so the
            // box covers the full tile pyramid.
            geographicBoundingBox.NorthBoundLatitude = 85.05112878;
            geographicBoundingBox.SouthBoundLatitude = -85.05112878;

            return geographicBoundingBox;
        }
    }

    /// <summary>
    ///     Gets the name
    /// </summary>
    public override string Name
    {
        get
        {
            return this.name;
        }
    }

    /// <summary>
    ///     Gets the request format may not be null
    /// </summary>
    public override string TileRequestFormat
    {
        get
        {
            return this.tileRequestFormat;
        }
    }

    /// <summary>
    ///     Gets Uri for a given tile
    /// </summary>
    /// <param name="tileLevel">zoom level of the tile</param>
    /// <param name="tilePositionX">x coordinate of the tile</param>
    /// <param name="tilePositionY">y coordinate of the tile</param>
    /// <returns>Uri of the tile</returns>
    protected override Uri GetTile(int tileLevel, int tilePositionX, int tilePositionY)
    {
        // Unlike the WMTS and WMS sources, the zoom is passed without subtracting one.
        var zoom = this.ConvertTileToZoomLevel(tileLevel);
        // A format string with an index above 2 makes string.Format throw, and a result that is
        // not an absolute URI makes the Uri constructor throw.
        return new Uri(string.Format(this.tileRequestFormat, zoom, tilePositionX, tilePositionY));
    }

    /// <summary>
    ///     the name of this service
    /// </summary>
    private readonly string name;

    /// <summary>
    ///     the base url to get data from
    /// </summary>
    private readonly string tileRequestFormat;
}
