// Stand-in for the GDAL-based TIFF writer and reader that 088's TiffImpl hands on to (GDAL is
// not here): every operation throws NotSupportedException.
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    public static class Tiff
    {
        private static Exception NoGdal() { return new NotSupportedException("GDAL is not available."); }

        public static void Compress(string filename, TiffCompressionKind compressionKind) { throw NoGdal(); }

        public static void SaveAsGeoTiff(string filename, TiffCompressionKind compressionKind, Vector2D shift, Vector2D skew, Vector2D scale) { throw NoGdal(); }

        public static void SaveAsDEM(string filename, TiffCompressionKind compressionKind, ITransformationSetProvider transformationSetProvider, IDataSource dataSource, IContainsIndexedFaces mesh, ImageExportOptions.ImageFormat imageFormat, GeodeticDatumKind geodeticDatum, double demSampling, LinearUnit distanceUnit) { throw NoGdal(); }

        public static void ReadGeoTransformParameters(string filename, out Vector2D shift, out Vector2D skew, out Vector2D scale) { throw NoGdal(); }

        public static void Compress(string sourceFilename, string targetFilename, TiffCompressionKind compressionKind) { throw NoGdal(); }

        // No PDF rasteriser here: the conversion is refused and nothing is written.
        public static bool ConvertPdfToTiff(string pdfFilename, string tiffFilename) { return false; }
    }
}
