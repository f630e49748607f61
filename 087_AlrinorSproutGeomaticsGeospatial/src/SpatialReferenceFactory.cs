/*
 * Maps a CRS code to a spatial reference, trying shared default instances first and otherwise
 * building a new EPSG-based one; null means the code could not be parsed as an EPSG code.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Factory for creating spatial references.
    /// </summary>
    internal abstract class SpatialReferenceFactory
    {
        public static ISpatialReference GetSpatialReference(object crsCode, bool invertAxisOrientation)
        {
            // The shared default instances are skipped when inversion is requested, so that a new
            // reference carrying the flag is built below instead.
            if (!invertAxisOrientation && Epsg3857SpatialReference.DefaultInstance.SupportsCode((string)crsCode))
            {
                return Epsg3857SpatialReference.DefaultInstance;
            }

            if (!invertAxisOrientation && Epsg4326SpatialReference.DefaultInstance.SupportsCode((string)crsCode))
            {
                return Epsg4326SpatialReference.DefaultInstance;
            }

            if (!Conversion.TryParseEpsgCode((string)crsCode, out int epsgCode))
            {
                return null;
            }

            var sr = new EpsgSpatialReference(epsgCode);
            sr.InvertAxisOrientation = invertAxisOrientation;
            return sr;
        }
    }
}
