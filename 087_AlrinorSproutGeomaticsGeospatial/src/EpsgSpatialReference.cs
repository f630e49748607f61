using System;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Projections;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts;
using Alrinor.Sprout.Geomatics.Geospatial.Properties;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
  using Math = System.Math;

  /// <summary>
  /// Class to store Spatial Reference information of an EPSG code
  /// </summary>
  public sealed class EpsgSpatialReference : SpatialReference
  {
    /// <summary>
    /// xy => lat lon
    /// </summary>
    private readonly Converter converter;
    private readonly double initialResolution;
    private readonly ProjectionInfo projectionInfo;
    private readonly IReadOnlyList<string> aliases;

    /// <summary>
    /// Initializes a new instance of the <see cref="EpsgSpatialReference"/> class.
    /// </summary>
    /// <param name="epsgCode">The epsg code</param>
    /// <exception cref="NotSupportedException"></exception> 
    public EpsgSpatialReference(int epsgCode)
    {
      projectionInfo = ProjectionInfo.FromEpsgCode(epsgCode);
      // This throws for any code that DotSpatial cannot turn into a valid projection, so every
      // instance that exists holds a usable projection.
      if (!projectionInfo.IsValid)
        throw new NotSupportedException();

      double? equatorialRadius = projectionInfo.GeographicInfo?.Datum?.Spheroid?.EquatorialRadius;
      double radius = equatorialRadius ?? 6378137.0;
      // This is the ground size of one pixel at zoom 0, with the equator spanning a single
      // 256-pixel tile; WGS84 gives about 156543.03 units per pixel. If the spheroid is not known,
      // the WGS84 equatorial radius is used instead.
      initialResolution = 2 * Math.PI * radius / 256.0;
      aliases = new List<string>() { projectionInfo.Name };
      converter = new Converter(projectionInfo, WGS84ProjectionInfo);
    }
    
    /// <summary>
    /// Gets a read-only list of alias names for the spatial reference system.
    /// </summary>
    public override IReadOnlyList<string> Aliases
    {
      get
      {
        return aliases;
      }
    }

    /// <summary>
    /// Gets the name of the authority.
    /// </summary>
    /// <value>The name of the authority.</value>
    public override string Authority
    {
      get { return projectionInfo.Authority; }
    }

    /// <summary>
    /// Gets a value indicating whether the coordinate system is geodetic.
    /// </summary>
    public override bool IsGeodetic
    {
      get
      {
        return projectionInfo.IsLatLon;
      }
    }

    /// <summary>Gets the name.</summary>
    public override string Name
    {
      get { return projectionInfo.Name; }
    }

    /// <summary>
    /// Gets the min/max coordinates of a given tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <returns>The <see cref="BoundingBox" />.</returns>
    public override SpatialBoundingBox GetTileBounds(int tileX, int tileY, int zoom)
    {
      return GetTileBounds(tileX, tileY, zoom, null);
    }

    /// <summary>
    /// Gets the min/max coordinates of a given tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <param name="tileSource">the tile soruce</param>
    /// <returns>The <see cref="BoundingBox" />.</returns>
    public SpatialBoundingBox GetTileBounds(int tileX, int tileY, int zoom, ITileSource tileSource)
    {
      // Both the bounds and the corners are worked out lazily, the first time they are read.
      return new SpatialBoundingBox(IsGeodetic, new Lazy<BoundingBox>(() => GetBoundingBox(tileX, tileY, zoom, tileSource)), new Lazy<IReadOnlyList<IPoint3>>(() => GetWGS84Extends(tileX, tileY, zoom, tileSource)));
    }

    /// <summary>
    /// Gets the min/max coordinates of a given tile.
    /// </summary>
    /// <param name="tileDefinition">The tile definition.</param>
    /// <returns>
    /// The <see cref="BoundingBox" />.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">tileDefinition</exception>
    public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
    {
      if (tileDefinition == null)
        throw new ArgumentNullException("tileDefinition");

      return GetTileBounds(tileDefinition.X, tileDefinition.Y, tileDefinition.ZoomLevel, tileDefinition.TileSource);
    }

    /// <summary>
    /// Gets the <see cref="TileDefinition"/> for the specified latitude, longitude and zoom level.
    /// </summary>
    /// <param name="latitude">The latitude.</param>
    /// <param name="longitude">The longitude.</param>
    /// <param name="zoomLevel">The zoom level.</param>
    /// <param name="tileSource">The tile source.</param>
    /// <returns>A <see cref="TileDefinition"/> that contains informaiton about the tile.</returns>
    /// <exception cref="ArgumentNullException"></exception>  
    public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel, ITileSource tileSource)
    {
      if (tileSource == null)
        throw new ArgumentNullException(Resources.TileSourceCannotBeNull);

      // If the point cannot be projected, tile 0,0 at the requested zoom level is returned and no
      // exception is thrown.
      if (!converter.TryConvert(new Point3(longitude, latitude), Direction.Backward, out IPoint3 xy))
        return new TileDefinition(zoomLevel, 0, 0, tileSource, 256);

      int tileWidth = 256;
      double resolution = Resolution(zoomLevel);

      WmtsTileSource wmtsTileSource = tileSource as WmtsTileSource;
      if (wmtsTileSource != null)
      {
        WmtsTileMatrixSet wmtsTileMatrixSet = wmtsTileSource.TileMatrixSet;

        // The matrix is looked up by the resolution of the requested zoom level, and the zoom
        // level it reports replaces the caller's zoom level.
        if (wmtsTileMatrixSet?.TileMatrices.Count > 0 && wmtsTileMatrixSet.TryGetWmtsTileMatrix(resolution, out int matrixZoomLevel, out WmtsTileMatrix wmtsTileMatrix))
        {
          zoomLevel = matrixZoomLevel;
          resolution = wmtsTileMatrix.ScaleDenominator * 0.00028;
          // Degree-based systems need the resolution in degrees per pixel, so metres are divided
          // by the length of one degree at the equator.
          if (IsGeodetic)
            resolution /= initialResolution * 256.0 / 360.0;
          tileWidth = wmtsTileMatrix.TileWidth;
          double topLeftX;
          // When the axes are not flagged as inverted, the matrix corner's X and Y are swapped, so
          // TopLeftCornerY is used for easting here and TopLeftCornerX for northing below.
          if (IsGeodetic || InvertAxisOrientation)
            topLeftX = wmtsTileMatrix.TopLeftCornerX;
          else
            topLeftX = wmtsTileMatrix.TopLeftCornerY;

          int x = (int)Math.Floor((xy.GetX() - topLeftX) / (resolution * wmtsTileMatrix.TileWidth));

          double topLeftY;
          if (IsGeodetic || InvertAxisOrientation)
            topLeftY = wmtsTileMatrix.TopLeftCornerY;
          else
            topLeftY = wmtsTileMatrix.TopLeftCornerX;

          int y = (int)Math.Floor((topLeftY - xy.GetY()) / (resolution * wmtsTileMatrix.TileHeight));

          return new TileDefinition(zoomLevel, x, y, tileSource, tileWidth);
        }
      }

      if (IsGeodetic)
      {
        // The geodetic grid has twice as many columns as rows, so each tile spans the same number
        // of degrees both ways; at zoom 0, longitude 10 gives column floor(190/360*2) = 1.
        int x = (int)Math.Floor((longitude + 180.0) / 360.0 * (1 << zoomLevel + 1)); // +1 required in case of grid spatial reference (DataSpatialReference)
        // Rows are counted from the north, so the row is flipped; at zoom 1, latitude 45 gives 2 -
        // floor(135/180*2) - 1 = 0.
        int y = (1 << zoomLevel) - (int)Math.Floor((latitude + 90.0) / 180.0 * (1 << zoomLevel)) - 1;

        return new TileDefinition(zoomLevel, x, y, tileSource, tileWidth);
      }
      else
      {
        // Outside WMTS the grid's origin is the projection's own origin, so negative coordinates
        // give negative tile indices.
        double xOfTileCorner = xy.GetX() / resolution;
        double yOfTileCorner = xy.GetY() / resolution;

        // Ceiling minus one makes a value lying exactly on a tile edge belong to the lower tile;
        // for example 256.0 pixels gives tile 0 and 256.5 gives tile 1.
        int x = (int)(Math.Ceiling(xOfTileCorner / 256d) - 1);
        int y = (int)(Math.Ceiling(yOfTileCorner / 256d) - 1); // an offest is required to get the correct tile

        return new TileDefinition(zoomLevel, x, y, tileSource, tileWidth);
      }
    }

    /// <summary>
    /// Gets the min/max coordinates of a given tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <param name="tileSource">the tile source</param>
    /// <returns>The <see cref="BoundingBox" />.</returns>
    private BoundingBox GetBoundingBox(int tileX, int tileY, int zoom, ITileSource tileSource)
    {
      if (IsGeodetic)
        return GetGeodeticBoundingBox(tileX, tileY, zoom);

      return GetGridBoundingBox(tileX, tileY, zoom, tileSource);
    }

    /// <summary>
    /// Gets the min/max coordinates of a given geodetic tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <returns>The <see cref="BoundingBox"/>.</returns>
    private BoundingBox GetGeodeticBoundingBox(int tileX, int tileY, int zoom)
    {
      int tileCountY = 1 << zoom;
      // Shift binds more loosely than addition, so this is 1 << (zoom + 1), which is twice the
      // number of rows.
      int tileCountX = 1 << zoom + 1; // +1 required in case of grid spatial reference (DataSpatialReference)
      // Rows count from the north while latitude increases to the north, so the row is flipped; at
      // zoom 1, row 0 gives coordinate row 1, which covers latitudes 0 to 90.
      int tileCoordY = tileCountY - tileY - 1;

      double minX = tileX / (double)tileCountX * 360.0 - 180.0;
      double minY = tileCoordY / (double)tileCountY * 180.0 - 90.0;
      double maxX = (tileX + 1) / (double)tileCountX * 360.0 - 180.0;
      double maxY = (tileCoordY + 1) / (double)tileCountY * 180.0 - 90.0;

      var boundingBox = new BoundingBox();
      boundingBox.CrsCode = Name;
      // Min and max are crossed between the axes here, so MinY and MaxY hold longitudes and MinX
      // and MaxX hold latitudes, the same order that GetWGS84Extends later reads them in.
      boundingBox.MaxY = maxX;
      boundingBox.MinY = minX;
      boundingBox.MinX = minY;
      boundingBox.MaxX = maxY;

      return boundingBox;
    }

    /// <summary>
    /// Gets the min/max coordinates of a given grid tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <param name="tileSource">the tile source</param>
    /// <returns>The <see cref="BoundingBox "/>.</returns>
    private BoundingBox GetGridBoundingBox(int tileX, int tileY, int zoom, ITileSource tileSource)
    {
      TileGridBounds(tileX, tileY, zoom, tileSource, out double minX, out double minY, out double maxX, out double maxY);

      var boundingBox = new BoundingBox();
      boundingBox.CrsCode = Name;
      boundingBox.MinX = minX;
      boundingBox.MaxY = maxY;
      boundingBox.MinY = minY;
      boundingBox.MaxX = maxX;

      return boundingBox;
    }

    /// <summary>
    /// Gets the WGS84 extends (defined by 4 coordinates) of the given grid tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <param name="tileSource">the tile source</param>
    /// <returns>The extends for the given tile.</returns>
    private IReadOnlyList<IPoint3> GetWGS84Extends(int tileX, int tileY, int zoom, ITileSource tileSource)
    {
      List<IPoint3> extends = new List<IPoint3>(4);

      if (IsGeodetic)
      {
        BoundingBox boundingBox = GetGeodeticBoundingBox(tileX, tileY, zoom);

        extends.Add(new Point3(boundingBox.MinX, boundingBox.MinY));
        extends.Add(new Point3(boundingBox.MaxX, boundingBox.MinY));
        extends.Add(new Point3(boundingBox.MinX, boundingBox.MaxY));
        extends.Add(new Point3(boundingBox.MaxX, boundingBox.MaxY));
      }
      else
      {
        TileGridBounds(tileX, tileY, zoom, tileSource, out double minX, out double minY, out double maxX, out double maxY);

        // Each corner is added as (latitude, longitude), which is the other way round from the
        // (longitude, latitude) order passed to the converter.
        GridToGeodetic(minX, minY, out double latitude, out double longitude);
        extends.Add(new Point3(latitude, longitude));

        GridToGeodetic(minX, maxY, out latitude, out longitude);
        extends.Add(new Point3(latitude, longitude));

        GridToGeodetic(maxX, minY, out latitude, out longitude);
        extends.Add(new Point3(latitude, longitude));

        GridToGeodetic(maxX, maxY, out latitude, out longitude);
        extends.Add(new Point3(latitude, longitude));
      }

      return extends;
    }

    /// <summary>
    /// xy -> latlon
    /// </summary>
    /// <param name="mx">The mx coordinate</param>
    /// <param name="my">The my coordinate</param>
    /// <param name="latitude">The latitude</param>
    /// <param name="longitude">The longitude</param>
    private void GridToGeodetic(double mx, double my, out double latitude, out double longitude)
    {
      if (converter.TryConvert(new Point3(mx, my), Direction.Forward, out IPoint3 latitudeLongitude))
      {
        longitude = latitudeLongitude.GetX();
        latitude = latitudeLongitude.GetY();
      }
      else
      {
        // If conversion fails the result is 0,0, which cannot be told apart from a real point at
        // latitude 0, longitude 0.
        latitude = 0;
        longitude = 0;
      }
    }

    /// <summary>
    /// Resolution (meters/pixel) for given zoom level (measured at Equator)
    /// "units per pixel"
    /// </summary>
    /// <param name="zoomlevel">The zoom level</param>
    /// <returns>The resolution</returns>
    private double Resolution(int zoomlevel)
    {
      // Each zoom level halves the resolution; zoom 2 gives a quarter of the initial resolution.
      return initialResolution / Math.Pow(2, zoomlevel);
    }

    /// <summary>
    /// Gets the min/max coordinates of a given grid tile.
    /// </summary>
    /// <param name="tileX">The x coordinate of the tile.</param>
    /// <param name="tileY">The y coordinate of the tile.</param>
    /// <param name="zoom">The zoom level.</param>
    /// <param name="tileSource">the tile souce</param>
    /// <param name="minGridX">Minimum x coordinate</param>
    /// <param name="minGridY">Min y coordinate</param>
    /// <param name="maxGridX">Max x coordinate</param>
    /// <param name="maxGridY">Max y coordinate</param>
    private void TileGridBounds(int tileX, int tileY, int zoom, ITileSource tileSource, out double minGridX, out double minGridY, out double maxGridX, out double maxGridY)
    {
      WmtsTileSource wmtsTileSource = tileSource as WmtsTileSource;
      if (wmtsTileSource != null)
      {
        WmtsTileMatrixSet wmtsTileMatrixSet = wmtsTileSource.TileMatrixSet;
        // The matrix is picked by position, so this branch needs more matrices than the zoom
        // index; any other case falls back to the plain grid below.
        if (wmtsTileMatrixSet?.TileMatrices.Count > zoom)
        {
          // WMTS rows count downward from the top-left corner, so the tile's own corner gives the
          // maximum Y and the next row's corner gives the minimum Y.
          TileToGrid(tileX, tileY, zoom, tileSource, out minGridX, out maxGridY);
          TileToGrid(tileX + 1, tileY + 1, zoom, tileSource, out maxGridX, out minGridY);

          return;
        }
      }

      // Without a tile matrix the grid grows upward from the origin, so the lower corner comes
      // from the tile itself and the upper corner from the next tile.
      TileToGrid(tileX, tileY, zoom, tileSource, out minGridX, out minGridY);
      TileToGrid(tileX + 1, tileY + 1, zoom, tileSource, out maxGridX, out maxGridY);
    }

    /// <summary>
    /// Gets the coordinate of an upper left corner of a tile for a given pixel and zoom level.
    /// </summary>
    /// <param name="pixelX">The x coordinate of the pixel.</param>
    /// <param name="pixelY">The y coordinate of the pixel.</param>
    /// <param name="zoomLevel">The zoom level.</param>
    /// <param name="tileSource">The tile source.</param>
    /// <param name="gridX">The x coordinate of the grid.</param>
    /// <param name="gridY">The y coordinate of the grid.</param>
    private void TileToGrid(int pixelX, int pixelY, int zoomLevel, ITileSource tileSource, out double gridX, out double gridY)
    {
      WmtsTileSource wmtsTileSource = tileSource as WmtsTileSource;
      if (wmtsTileSource != null && wmtsTileSource.TileMatrixSet?.TileMatrices.Count > zoomLevel)
      {
        // The matrix is taken by its position in the collection, so the zoom level must match the
        // order of the entries, not any identifier they carry.
        WmtsTileMatrix wmtsTileMatrix = wmtsTileSource.TileMatrixSet.TileMatrices.ElementAt(zoomLevel).Value;

        // In WMTS a rendered pixel is 0.28 mm, so scale denominator times 0.00028 gives map units
        // per pixel; for example, 559082264.03 times 0.00028 is about 156543.03.
        double scaleDenominator = wmtsTileMatrix.ScaleDenominator * 0.00028;

        gridX = (pixelX * wmtsTileMatrix.TileWidth * scaleDenominator) + (IsGeodetic || InvertAxisOrientation ? wmtsTileMatrix.TopLeftCornerX : wmtsTileMatrix.TopLeftCornerY);
        gridY = (IsGeodetic || InvertAxisOrientation ? wmtsTileMatrix.TopLeftCornerY : wmtsTileMatrix.TopLeftCornerX) - (pixelY * scaleDenominator * wmtsTileMatrix.TileHeight);

        return;
      }

      double resolution = Resolution(zoomLevel);

      // Outside WMTS the tiles are always 256 pixels wide and are measured from the grid origin,
      // with Y increasing upward.
      gridX = pixelX * resolution * 256d;
      gridY = pixelY * resolution * 256d;
    }
  }
}
