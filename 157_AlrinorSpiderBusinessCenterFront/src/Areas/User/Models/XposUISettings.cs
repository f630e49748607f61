/*
 * Holds a map's starting view (latitude, longitude and zoom) plus two integer coordinate-system
 * ids, and carries it as one comma-separated string. ToString writes all five fields. FromString
 * reads them back and returns null when the first three are unusable. Fill copies the view part
 * onto a map model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Spider.BusinessCenter.Frontend.Models;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
    [Serializable]
    public sealed class XposUISettings
    {
        /// <inheritdoc />
        public override string ToString()
        {
            // The invariant culture keeps a decimal comma from clashing with the separator. "f"
            // without precision gives two decimals, so Lat 47.3769, Long 8.5417, Zoom 12 and ids 3
            // and 7 become "47.38,8.54,12.00,3,7", and a round trip keeps only the rounded values.
            return string.Format(CultureInfo.InvariantCulture,
                "{0:f},{1:f},{2:f},{3:d},{4:d}",
                Lat, Long, Zoom,
                CoordinateSystemCoordinateComputationId,
                CoordinateSystemCoordinateTransformationId);
        }

        [SuppressMessage(
            "ReSharper",
            "InconsistentNaming",
            Justification = "Naming is not going to change - used for deserializing")]
        public double Lat { get; set; }

        [SuppressMessage(
            "ReSharper",
            "InconsistentNaming",
            Justification = "Naming is not going to change - used for deserializing")]
        public double Long { get; set; }

        [SuppressMessage(
            "ReSharper",
            "InconsistentNaming",
            Justification = "Naming is not going to change - used for deserializing")]
        public double Zoom { get; set; }

        [SuppressMessage(
            "ReSharper",
            "InconsistentNaming",
            Justification = "Naming is not going to change - used for deserializing")]
        public int CoordinateSystemCoordinateComputationId { get; set; }

        [SuppressMessage(
            "ReSharper",
            "InconsistentNaming",
            Justification = "Naming is not going to change - used for deserializing")]
        public int CoordinateSystemCoordinateTransformationId { get; set; }

        internal static XposUISettings FromString(string raw)
        {
            // A null input yields null segments. At most five pieces are produced and empty pieces
            // are dropped, so "1,,2,3" gives three segments. In "1,2,3,4,5,6" the last piece is
            // "5,6", which fails the integer parse below and leaves the transformation id at 0.
            var segments = raw?.Split(new[] { ',' }, 5, StringSplitOptions.RemoveEmptyEntries);
            if (segments == null || segments.Length < 3)
            {
                return null;
            }

            // All three view values are required, and if any fails to parse the whole string is
            // rejected rather than partly applied.
            if (!double.TryParse(
                    segments[0],
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture,
                    out var lat) ||
                !double.TryParse(
                    segments[1],
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture,
                    out var @long) ||
                !double.TryParse(
                    segments[2],
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture,
                    out var zoom))
            {
                return null;
            }

            var settings = new XposUISettings
            {
                Lat = lat,
                Long = @long,
                Zoom = zoom
            };

            // The ids are optional: a missing or non-integer piece leaves that id at 0 while the
            // settings are still returned.
            if (segments?.Length >= 4 && int.TryParse(
                    segments[3],
                    NumberStyles.Integer,
                    CultureInfo.InvariantCulture,
                    out var coordinateComputationId))
            {
                settings.CoordinateSystemCoordinateComputationId = coordinateComputationId;
            }

            if (segments?.Length >= 5 && int.TryParse(
                    segments[4],
                    NumberStyles.Integer,
                    CultureInfo.InvariantCulture,
                    out var coordinateTransformationId))
            {
                settings.CoordinateSystemCoordinateTransformationId = coordinateTransformationId;
            }

            return settings;
        }

        internal void Fill(MapViewModelBase model)
        {
            // Only the view values are copied and the two ids stay on this object. A null model
            // throws here.
            model.MapOriginLat = Lat;
            model.MapOriginLong = Long;
            model.MapOriginZoom = Zoom;
        }
    }
}
