/*
 * Validates EPSG codes given as plain numbers, "EPSG:" strings or OGC URNs against DotSpatial's
 * projection table, computes the longitude/latitude bounds of map tiles in a degree grid and a Web
 * Mercator grid, maps feature-info kinds to MIME types, and parses space-separated coordinates.
 * Degree-grid bounds come from Resolution; Web Mercator bounds come from TileToWorldPos applied to
 * two tile corners.
 */
using System;
using System.Globalization;

using DotSpatial.Projections;

using Alrinor.Sprout.Math;

using NLog;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
   public abstract partial class Conversion
   {
      private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

      public static bool IsValidEpsgCode(string value)
      {
         return TryParseEpsgCode(value, out int _);
      }

      /// <summary>
      /// Plain integers are tried first. Otherwise an "EPSG:" string, or a URN reduced to its full
      /// code, has its first five characters dropped, so "EPSG:4326" yields 4326. A number counts
      /// only if DotSpatial builds a valid projection from it. Any exception there is logged at
      /// debug level and returns false, with code still holding the parsed number.
      /// </summary>
      public static bool TryParseEpsgCode(string value, out int code)
      {
         // Each int.TryParse overwrites code, so this sentinel survives only the null or empty
         // exit.
         code = int.MinValue;

         if (string.IsNullOrEmpty(value))
            return false;

         if (!int.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out code))
         {
            OgcUrnParser urn = null;

            // if you pass an OGC URN, we extract the code and discard the rest
            if (!value.StartsWith("EPSG:", StringComparison.InvariantCultureIgnoreCase) && !OgcUrnParser.TryParse(value, out urn))
               return false;

            if (urn != null)
               value = urn.GetFullCode();

            if (!int.TryParse(value.Substring(5, value.Length - 5), NumberStyles.Number, CultureInfo.InvariantCulture, out code))
               return false;
         }

         var result = false;

         try
         {
            var projectionInfo = ProjectionInfo.FromEpsgCode(code);

            result = projectionInfo != null && projectionInfo.IsValid;
         }
         catch (Exception e)
         {
            Logger.Debug(e);

            result = false;
         }

         return result;
      }

      /// <summary>
      /// Gives degrees per pixel for 256-pixel tiles. At zoom 0 this is 0.703125, so one tile spans
      /// 180 degrees; each further zoom level halves it.
      /// </summary>
      internal static double Resolution(int zoomlevel)
      {
         return 0.703125/System.Math.Pow(2, zoomlevel);
      }

      internal static GeographicBoundingBox TileBoundsEpsg4326(int tileX, int tileY, int zoomLevel)
      {
         // Rejecting int.MaxValue keeps the tileX + 1 below from overflowing.
         if (tileX == int.MaxValue)
            throw new ArgumentOutOfRangeException("tileX");

         if (tileY == int.MaxValue)
            throw new ArgumentOutOfRangeException("tileY");

         var res = Resolution(zoomLevel);

         // These local names are inverted: this one is the tile's western edge, and the
         // initializer swaps the two back. For tile (0,0) at zoom 0 the result is west -180, east
         // 0, north 90, south -90.
         var eastBoundLongitude = tileX*256.0*res - 180.0;

         var westBoundLongitude = (tileX + 1)*256.0*res - 180.0;

         var northBoundLatitude = 90.0 - tileY*256.0*res;

         var southBoundLatitude = 90.0 - (tileY + 1)*256.0*res;

         var bounds = new GeographicBoundingBox
            {
               CrsCode = GeographicBoundingBox.Default.CrsCode,
               EastBoundLongitude = westBoundLongitude,
               WestBoundLongitude = eastBoundLongitude,
               NorthBoundLatitude = northBoundLatitude,
               SouthBoundLatitude = southBoundLatitude
            };

         return bounds;
      }

      internal static GeographicBoundingBox TileBoundsEpsg900913(int tileX, int tileY, int zoomLevel)
      {
         if (tileX == int.MaxValue)
            throw new ArgumentOutOfRangeException("tileX");

         if (tileY == int.MaxValue)
            throw new ArgumentOutOfRangeException("tileY");

         double eastBoundLongitude;

         double westBoundLongitude;

         double northBoundLatitude;

         double southBoundLatitude;

         TileToWorldPos(tileX, tileY, zoomLevel, out eastBoundLongitude, out northBoundLatitude);

         // The next tile's origin is this tile's bottom-right corner. As above, the east/west
         // locals are swapped in the initializer. Tile (0,0) at zoom 0 spans -180 to 180 in
         // longitude and about ±85.05 in latitude.
         TileToWorldPos(tileX + 1, tileY + 1, zoomLevel, out westBoundLongitude, out southBoundLatitude);

         var bounds = new GeographicBoundingBox
            {
               CrsCode = Epsg3857SpatialReference.DefaultInstance.Name,
               EastBoundLongitude = westBoundLongitude,
               WestBoundLongitude = eastBoundLongitude,
               NorthBoundLatitude = northBoundLatitude,
               SouthBoundLatitude = southBoundLatitude
            };

         return bounds;
      }

      /// <summary>
      /// None, and any value without a case, maps to an empty string.
      /// </summary>
      internal static string ToString(WebFeatureInfoKind webFeatureInfoKind)
      {
         switch (webFeatureInfoKind)
         {
            case WebFeatureInfoKind.None:
               return string.Empty;

            case WebFeatureInfoKind.Text:
               return "text/plain";

            case WebFeatureInfoKind.Html:
               return "text/html";

            case WebFeatureInfoKind.Xml:
               return "text/xml";

            case WebFeatureInfoKind.Gml:
               return "application/vnd.ogc.gml";

            case WebFeatureInfoKind.GeoJson:
               return "application/geo+json";
         }

         return string.Empty;
      }

      /// <summary>
      /// An empty string also throws ArgumentNullException. The input is split on single spaces, so
      /// repeated spaces add empty tokens and return false. One number sets only Z; two numbers set
      /// Y from the first and X from the second, so "52.1 4.3" gives X 4.3, Y 52.1. On a false
      /// return, all three components stay NaN.
      /// </summary>
      internal static bool TryParseVector3(object value, NumberStyles numberStyles, object formatProvider, out Vector3D vector)
      {
         if (string.IsNullOrEmpty((string) value))
            throw new ArgumentNullException("value");

         vector = new Vector3D(double.NaN, double.NaN, double.NaN);

         value = ((string) value).Trim();

         var strings = ((string) value).Split(' ');

         switch (strings.Length)
         {
            case 1:
            {
               double result1;

               if (!double.TryParse(strings[0], numberStyles, (IFormatProvider)formatProvider, out result1))
                     return false;

               vector.Z = result1;

               return true;
            }

            case 2:
            {
               double result1, result2;

               if (!double.TryParse(strings[0], numberStyles, (IFormatProvider)formatProvider, out result1) ||
                   !double.TryParse(strings[1], numberStyles, (IFormatProvider)formatProvider, out result2))
                     return false;

               vector.X = result2;
               vector.Y = result1;

               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Uses the inverse Web Mercator tile formula: n runs from π at the top edge to -π at the
      /// bottom, and latitude is atan(sinh(n)) in degrees. Both results are rounded through float.
      /// </summary>
      private static void TileToWorldPos(double tileX, double tileY, int zoomLevel, out double longitude, out double latitude)
      {
         var n = System.Math.PI - 2.0*System.Math.PI*tileY/System.Math.Pow(2.0, zoomLevel);

         longitude = (float) (tileX/System.Math.Pow(2.0, zoomLevel)*360.0 - 180.0);

         latitude = (float) (180.0/System.Math.PI*System.Math.Atan(System.Math.Sinh(n)));
      }
   }
}
