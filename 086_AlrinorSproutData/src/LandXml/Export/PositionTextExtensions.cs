using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// The text of a LandXML point element (CgPoint, start, end, ...) that the exports write for a position.
    /// </summary>
    internal static class PositionTextExtensions
    {
        /// <summary>
        /// "northing easting elevation" (X, Y, Z) in <paramref name="unit"/>; the elevation is left out when the position has no height.
        /// </summary>
        public static string ToString(this IPosition position, LinearUnit unit)
        {
            string text = string.Format(CultureInfo.InvariantCulture, "{0} {1}", UnitExtensions.ToDistanceInUnit(position.X, unit), UnitExtensions.ToDistanceInUnit(position.Y, unit));
            return double.IsNaN(position.Z) ? text : text + " " + UnitExtensions.ToDistanceInUnit(position.Z, unit).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Whether a point's info carries annotations, which the exports write as the point's "Alrinor" feature.
    /// </summary>
    internal static class PointInfoExtensions
    {
        /// <summary>
        /// True when any of the four annotations that CreateFeatureDictionary writes is not empty.
        /// </summary>
        public static bool HasAnnotations(this IPointInfo info)
        {
            return info != null && !(string.IsNullOrEmpty(info.Annotation1) && string.IsNullOrEmpty(info.Annotation2) && string.IsNullOrEmpty(info.Annotation3) && string.IsNullOrEmpty(info.Annotation4));
        }
    }
}
