/*
 * Double extensions for the formatting and reading counterparts not in UnitExtensions, each
 * forwarding to its quantity's static class. It also adds helpers of its own for relational
 * distances and station labels. The relational-distance methods use ToBaseUnit and
 * ToBaseMultipleUnit to take a small and a long unit from the chosen unit's system, then scale by
 * the square root of the long unit's length. The station-label methods first convert a chainage to
 * the display unit, then split it into a leading count and a remainder joined by a caller-given
 * separator. All numeric text here is produced by FastConvert.ToString.
 */
using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Formats and reads plain values of each quantity, held in its internal unit (meters,
    /// radians, square meters, kilograms, kelvin, pascal, ...), as the unit-aware inputs show them.
    /// </summary>
    public static class UnitFormatExtensions
    {
        /// <summary>
        /// Unlike UnitExtensions.ToAngleString, this overload takes the abbreviation flag as well.
        /// </summary>
        public static string ToAngleString(this double value, AngularUnit unit, int precision, bool showAbbreviation)
        {
            return Angle.ToString(value, unit, precision, showAbbreviation);
        }

        public static string ToRawAngleString(this double value, AngularUnit unit, int precision)
        {
            return RawAngle.ToString(value, unit, precision);
        }

        public static string ToRawAngleString(this double value, AngularUnit unit, int precision, bool showAbbreviation)
        {
            return RawAngle.ToString(value, unit, precision, showAbbreviation);
        }

        public static double ToArea(this double value, AreaUnit unit)
        {
            return Area.ToValue(value, unit);
        }

        public static string ToAreaString(this double value, AreaUnit unit, int precision)
        {
            return Area.ToString(value, unit, precision);
        }

        public static string ToAreaString(this double value, AreaUnit unit, int precision, bool showAbbreviation)
        {
            return Area.ToString(value, unit, precision, showAbbreviation);
        }

        public static string ToLatitudeString(this double value, AngularUnit unit, int precision, bool showAbbreviation)
        {
            return Latitude.ToString(value, unit, precision, showAbbreviation);
        }

        /// <summary>
        /// The hemisphere flag is passed on to Latitude.ToString. The hemisphere text itself comes
        /// from Abbreviation, not from this class.
        /// </summary>
        public static string ToLatitudeString(this double value, AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere)
        {
            return Latitude.ToString(value, unit, precision, showAbbreviation, showHemisphere);
        }

        public static string ToLongitudeString(this double value, AngularUnit unit, int precision, bool showAbbreviation)
        {
            return Longitude.ToString(value, unit, precision, showAbbreviation);
        }

        public static string ToLongitudeString(this double value, AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere)
        {
            return Longitude.ToString(value, unit, precision, showAbbreviation, showHemisphere);
        }

        /// <summary>
        /// The six-argument forms add a MathNumberFormat and otherwise match the five-argument
        /// overloads above.
        /// </summary>
        public static string ToLatitudeString(this double value, AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere, MathNumberFormat numberFormat)
        {
            return Latitude.ToString(value, unit, precision, showAbbreviation, showHemisphere, numberFormat);
        }

        public static string ToLongitudeString(this double value, AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere, MathNumberFormat numberFormat)
        {
            return Longitude.ToString(value, unit, precision, showAbbreviation, showHemisphere, numberFormat);
        }

        /// <summary>
        /// Mass is the one quantity whose reading, InUnit and string forms are all in this class.
        /// </summary>
        public static double ToMass(this double value, MassUnit unit)
        {
            return Mass.ToValue(value, unit);
        }

        public static double ToMassInUnit(this double value, MassUnit unit)
        {
            return Mass.ToUnit(value, unit);
        }

        public static string ToMassString(this double value, MassUnit unit, int precision)
        {
            return Mass.ToString(value, unit, precision);
        }

        public static string ToMassString(this double value, MassUnit unit, int precision, bool showAbbreviation)
        {
            return Mass.ToString(value, unit, precision, showAbbreviation);
        }

        public static string ToPressureString(this double value, PressureUnit unit, int precision)
        {
            return Pressure.ToString(value, unit, precision);
        }

        public static string ToPressureString(this double value, PressureUnit unit, int precision, bool showAbbreviation)
        {
            return Pressure.ToString(value, unit, precision, showAbbreviation);
        }

        /// <summary>
        /// This overload always shows the abbreviation. The five-argument overload below lets the
        /// caller turn it off.
        /// </summary>
        public static string ToSlopeString(this double value, SlopeUnit unit, int precision, AngularUnit angularUnit)
        {
            return Slope.ToString(value, unit, precision, angularUnit, true);
        }

        public static string ToSlopeString(this double value, SlopeUnit unit, int precision, AngularUnit angularUnit, bool showAbbreviation)
        {
            return Slope.ToString(value, unit, precision, angularUnit, showAbbreviation);
        }

        public static string ToTemperatureString(this double value, TemperatureUnit unit, int precision)
        {
            return Temperature.ToString(value, unit, precision);
        }

        public static string ToTemperatureString(this double value, TemperatureUnit unit, int precision, bool showAbbreviation)
        {
            return Temperature.ToString(value, unit, precision, showAbbreviation);
        }

        public static double ToVolume(this double value, VolumeUnit unit)
        {
            return Volume.ToValue(value, unit);
        }

        public static string ToVolumeString(this double value, VolumeUnit unit, int precision)
        {
            return Volume.ToString(value, unit, precision);
        }

        public static string ToVolumeString(this double value, VolumeUnit unit, int precision, bool showAbbreviation)
        {
            return Volume.ToString(value, unit, precision, showAbbreviation);
        }

        /// <summary>The small unit of a relational distance (mm per √km): millimeters, feet or US survey feet.</summary>
        public static LinearUnit ToBaseUnit(this LinearUnit unit)
        {
            // Groups units by system: metric units map to millimeters, international imperial
            // units to feet, and US survey units to US survey feet. Undefined and unlisted values
            // give Undefined.
            switch (unit)
            {
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Kilometer:
                    return LinearUnit.Millimeter;
                case LinearUnit.Inch:
                case LinearUnit.Foot:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                    return LinearUnit.Foot;
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.UsSurveyMile:
                    return LinearUnit.UsSurveyFoot;
                default:
                    return LinearUnit.Undefined;
            }
        }

        /// <summary>The long unit of a relational distance (mm per √km): kilometers, miles or US survey miles.</summary>
        public static LinearUnit ToBaseMultipleUnit(this LinearUnit unit)
        {
            // Goes through ToBaseUnit first, so both methods always agree on the system. An
            // Undefined base unit gives an Undefined multiple.
            switch (unit.ToBaseUnit())
            {
                case LinearUnit.Millimeter:
                    return LinearUnit.Kilometer;
                case LinearUnit.Foot:
                    return LinearUnit.Mile;
                case LinearUnit.UsSurveyFoot:
                    return LinearUnit.UsSurveyMile;
                default:
                    return LinearUnit.Undefined;
            }
        }

        /// <summary>A relational distance in meters per √meter, given in the base unit per √ base multiple unit of <paramref name="unit"/>.</summary>
        public static double ToRelationalDistanceInUnit(this double value, LinearUnit unit)
        {
            // Converts the numerator to the base unit and divides by the root of the long unit's
            // length in meters. Example with Meter: 1.0.ToDistanceInUnit(Kilometer) is 0.001,
            // whose root is ≈ 0.031623, so 3.1623e-5 m/√m becomes 0.031623 mm ÷ 0.031623 = 1
            // mm/√km.
            return value.ToDistanceInUnit(unit.ToBaseUnit()) / System.Math.Sqrt(1.0.ToDistanceInUnit(unit.ToBaseMultipleUnit()));
        }

        /// <summary>A relational distance given in the base unit per √ base multiple unit of <paramref name="unit"/>, in meters per √meter.</summary>
        public static double ToRelationalDistance(this double value, LinearUnit unit)
        {
            // Undoes ToRelationalDistanceInUnit by multiplying by the root instead of dividing.
            // Example with Meter: 1 mm/√km → 0.001 m × 0.031623 ≈ 3.1623e-5 m/√m.
            return value.ToDistance(unit.ToBaseUnit()) * System.Math.Sqrt(1.0.ToDistanceInUnit(unit.ToBaseMultipleUnit()));
        }

        public static string ToRelationalDistanceString(this double value, LinearUnit unit, int precision, bool showAbbreviation)
        {
            // The number and the label use the same base and multiple units, so the label always
            // matches the scaling. The label reads base/√multiple after a space.
            string text = FastConvert.ToString(value.ToRelationalDistanceInUnit(unit), precision);
            return showAbbreviation
                ? text + " " + Abbreviation.Get(unit.ToBaseUnit()) + "/√" + Abbreviation.Get(unit.ToBaseMultipleUnit())
                : text;
        }

        /// <summary>A chainage, given in meters, as a station label in <paramref name="unit"/>.</summary>
        public static string ToStationLabelString(this double value, StationLabelFormatKind formatKind, string character, int precision, LinearUnit unit)
        {
            // Converts to the display unit first, so the split into thousands or hundreds in the
            // overload below counts in that unit, not in meters.
            return value.ToDistanceInUnit(unit).ToStationLabelString(formatKind, character, precision);
        }

        /// <summary>
        /// A chainage, already in its display unit, as a station label: Kilo writes 1234.5 as 1+234.5,
        /// Hecto as 12+34.5, KiloDotHecto as 1.2+34.5 (with <paramref name="character"/> for +); other kinds write the plain value.
        /// </summary>
        public static string ToStationLabelString(this double value, StationLabelFormatKind formatKind, string character, int precision)
        {
            double divisor;
            int digits;
            // Only these three kinds split the value. Any other kind returns the plain formatted
            // number, even before the NaN check.
            switch (formatKind)
            {
                case StationLabelFormatKind.Kilo:
                    divisor = 1000.0;
                    digits = 3;
                    break;
                case StationLabelFormatKind.Hecto:
                case StationLabelFormatKind.KiloDotHecto:
                    divisor = 100.0;
                    digits = 2;
                    break;
                default:
                    return FastConvert.ToString(value, precision);
            }

            // NaN and infinities are written as plain numbers, because Floor and the long casts
            // below give no usable split for them.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return FastConvert.ToString(value, precision);
            }

            // Rounds the magnitude before splitting. So 999.9996 with precision 3 becomes 1000.000
            // and shows as 1+0…, not 0+1000.000. The sign is added back at the end.
            double rounded = System.Math.Round(System.Math.Abs(value), precision, MidpointRounding.AwayFromZero);
            double leading = System.Math.Floor(rounded / divisor);
            // Rounded again, because the subtraction can leave binary noise in the last bits of
            // the remainder.
            double rest = System.Math.Round(rounded - leading * divisor, precision, MidpointRounding.AwayFromZero);
            // KiloDotHecto splits the hundreds count into thousands and hundreds. Example: 1234.5
            // gives leading 12, written as 1.2.
            string head = formatKind == StationLabelFormatKind.KiloDotHecto
                ? ((long)leading / 10) + "." + ((long)leading % 10)
                : ((long)leading).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The minus sign comes from the original value, since the split works on its
            // magnitude. Example: -1234.5 with Kilo gives "-1", then the separator, then the
            // remainder 234.5.
            return (value < 0 ? "-" : string.Empty) + head + character + FastConvert.ToString(rest, digits, precision);
        }
    }
}
