using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Contracts.Imaging
{
  /// <summary>
  /// Defines the Tiff image.
  /// </summary>
  public interface ITiff
  {
    /// <summary>
    /// Compresses the tiff image according to compression kind.
    /// </summary>
    void Compress(string filename, TiffCompressionKind compressionKind);

    /// <summary>
    /// Saves the tiff image as a DEM.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <param name="compressionKind">Kind of the compression.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="dataSource">The data source.</param>
    /// <param name="mesh">The Mesh.</param>
    /// <param name="imageFormat">The image format.</param>
    /// <param name="geodeticDatum">The geodetic datum.</param>
    /// <param name="demSampling">The dem sampling.</param>
    /// <param name="distanceUnit">Unit of the distance.</param>
    void SaveAsDEM(string filename, TiffCompressionKind compressionKind, ITransformationSetProvider transformationSetProvider, IDataSource dataSource, IContainsIndexedFaces mesh, Dom.Data.ImageExportOptions.ImageFormat imageFormat, GeodeticDatumKind geodeticDatum, double demSampling, LinearUnit distanceUnit);

    /// <summary>
    /// Saves the tiff image as a Geo Tiff.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <param name="compressionKind">The kind of compression.</param>
    /// <param name="shift">The geo transform shift parameter.</param>
    /// <param name="skew">The geo transform skew parameter.</param>
    /// <param name="scale">The geo transform scale parameter.</param>
    void SaveAsGeoTiff(string filename, TiffCompressionKind compressionKind, Vector2D shift, Vector2D skew, Vector2D scale);

    /// <summary>
    /// Reads the geo transform parameters.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <param name="shift">The geo transform shift parameter.</param>
    /// <param name="skew">The geo transform skew parameter.</param>
    /// <param name="scale">The geo transform scale parameter.</param>
    void ReadGeoTransformParameters(string filename, out Vector2D shift, out Vector2D skew, out Vector2D scale);
  }
}
