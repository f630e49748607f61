/*
 * Turns numbers and dates into display text for angles, areas, distances, latitudes, longitudes
 * and volumes. Methods taking an object cast it to IUnitSettings to get the unit and precision,
 * then pass the value to a unit-specific extension method. A null settings object throws on the
 * first member access, and one that is not an IUnitSettings throws InvalidCastException. NaN is
 * caught before any extension call and replaced with placeholder text.
 */
namespace Alrinor.Sprout.Data.Kml.Base
{
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.Globalization;

    internal abstract class FormatHelper
    {
        #region Public Methods

        /// <summary>
        /// Formats a double as angle text.
        /// </summary>
        public static string AsAngle(double value, object unitSettings, bool isNormalized = true)
        {
            // NaN is tested first so the extension method never receives it. The result is the
            // EmptyString resource, a space and the angular unit's abbreviation, joined under the
            // invariant culture so the layout does not depend on the current culture.
            if (double.IsNaN(value))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Properties.Resources.EmptyString, Abbreviation.Get(((IUnitSettings)unitSettings).AngularUnit));
            }

            // When isNormalized is true the value goes to ToAngleString, otherwise to
            // ToRawAngleString. Both get the same angular unit and precision, so only the
            // formatting routine changes.
            return isNormalized ? value.ToAngleString(((IUnitSettings)unitSettings).AngularUnit, ((IUnitSettings)unitSettings).AngularUnitPrecision) : value.ToRawAngleString(((IUnitSettings)unitSettings).AngularUnit, ((IUnitSettings)unitSettings).AngularUnitPrecision);
        }

        /// <summary>
        /// Formats a double as area text.
        /// </summary>
        public static string AsArea(double value, object unitSettings)
        {
            // Uses the same placeholder pattern as AsAngle, with the area unit's abbreviation.
            if (double.IsNaN(value))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Properties.Resources.EmptyString, Abbreviation.Get(((IUnitSettings)unitSettings).AreaUnit));
            }

            return value.ToAreaString(((IUnitSettings)unitSettings).AreaUnit, ((IUnitSettings)unitSettings).AreaUnitPrecision);
        }

        /// <summary>
        /// Formats a DateTime object as string.
        /// </summary>
        public static string AsDateTime(DateTime dateTime)
        {
            // No unit settings apply here; the text is whatever DateTimeFormatter.Default
            // produces.
            return DateTimeFormatter.Default.ToString(dateTime);
        }

        /// <summary>
        /// Formats a double as distance text.
        /// </summary>
        public static string AsDistance(double value, object unitSettings)
        {
            // Takes the distance unit and precision from the settings and passes them to the
            // overload below, so the NaN check and the formatting are written only once.
            return AsDistance(value, ((IUnitSettings)unitSettings).DistanceUnit, ((IUnitSettings)unitSettings).DistanceUnitPrecision);
        }

        /// <summary>
        /// Formats a double as distance text.
        /// </summary>
        public static string AsDistance(double value, LinearUnit unit, int precision)
        {
            if (double.IsNaN(value))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Properties.Resources.EmptyString, Abbreviation.Get(unit));
            }

            return value.ToDistanceString(unit, precision);
        }

        /// <summary>
        /// Formats latitude as an angle text.
        /// </summary>
        /// <param name="value">Latitude value.</param>
        /// <param name="unitSettings">The settings.</param>
        /// <returns>latitude text.</returns>
        public static string AsLatitude(double value, object unitSettings, bool showAbbreviation = true, bool showHemisphere = true)
        {
            // Unlike the angle, area, distance and volume methods, a NaN latitude returns only the
            // EmptyString resource with no unit abbreviation, even when showAbbreviation is true.
            if (double.IsNaN(value))
            {
                return Properties.Resources.EmptyString;
            }

            // Latitude and longitude share LatLongUnit and LatLongUnitPrecision. The abbreviation
            // and hemisphere flags are passed unchanged to the extension method.
            return value.ToLatitudeString(((IUnitSettings)unitSettings).LatLongUnit, ((IUnitSettings)unitSettings).LatLongUnitPrecision, showAbbreviation, showHemisphere);
        }

        /// <summary>
        /// Formats longitude as an angle text.
        /// </summary>
        /// <param name="value">Longitude value.</param>
        /// <param name="unitSettings">The settings.</param>
        /// <returns>longitude text.</returns>
        public static string AsLongitude(double value, object unitSettings, bool showAbbreviation = true, bool showHemisphere = true)
        {
            if (double.IsNaN(value))
            {
                return Properties.Resources.EmptyString;
            }

            return value.ToLongitudeString(((IUnitSettings)unitSettings).LatLongUnit, ((IUnitSettings)unitSettings).LatLongUnitPrecision, showAbbreviation, showHemisphere);
        }

        /// <summary>
        /// Formats a double as volume text.
        /// </summary>
        public static string AsVolume(double value, object unitSettings)
        {
            if (double.IsNaN(value))
            {
                // A NaN volume gets the placeholder followed by the volume unit's abbreviation, as
                // in AsAngle.
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Properties.Resources.EmptyString, Abbreviation.Get(((IUnitSettings)unitSettings).VolumeUnit));
            }

            return value.ToVolumeString(((IUnitSettings)unitSettings).VolumeUnit, ((IUnitSettings)unitSettings).VolumeUnitPrecision);
        }

        #endregion Public Methods
    }
}
