/*
 * Extension methods on double that forward unchanged to each quantity's static converter and to
 * PrimeMeridian. A ToX method goes through that class's ToValue, a ToXInUnit method through
 * ToUnit, and a string method through ToString, so all conversion and formatting rules live in
 * those classes. For area and volume only the InUnit direction is here. The reading direction and
 * the remaining string overloads are in UnitFormatExtensions.
 */
using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Converts plain values between a unit and the internal unit of each quantity (meters,
    /// radians, kelvin, pascal, ...): To<i>Quantity</i>(unit) reads a value given in the unit,
    /// To<i>Quantity</i>InUnit(unit) gives the internal value in the unit.
    /// </summary>
    public static class UnitExtensions
    {
        /// <summary>
        /// Angle and RawAngle are separate converters. Choosing ToAngle or ToRawAngle decides whose
        /// rules apply to the value.
        /// </summary>
        public static double ToAngle(this double value, AngularUnit unit)
        {
            return Angle.ToValue(value, unit);
        }

        public static double ToAngleInUnit(this double value, AngularUnit unit)
        {
            return Angle.ToUnit(value, unit);
        }

        /// <summary>
        /// This is the shortest overload. The abbreviation flag and number format are left to the
        /// three-argument Angle.ToString overload.
        /// </summary>
        public static string ToAngleString(this double value, AngularUnit unit, int precision)
        {
            return Angle.ToString(value, unit, precision);
        }

        public static double ToAreaInUnit(this double value, AreaUnit unit)
        {
            return Area.ToUnit(value, unit);
        }

        public static double ToDistance(this double value, LinearUnit unit)
        {
            return Distance.ToValue(value, unit);
        }

        public static double ToDistanceInUnit(this double value, LinearUnit unit)
        {
            return Distance.ToUnit(value, unit);
        }

        public static string ToDistanceString(this double value, LinearUnit unit, int precision)
        {
            return Distance.ToString(value, unit, precision);
        }

        /// <summary>
        /// These three overloads mirror Distance.ToString's overloads, each adding one argument:
        /// first the abbreviation flag, then the number format.
        /// </summary>
        public static string ToDistanceString(this double value, LinearUnit unit, int precision, bool showAbbreviation)
        {
            return Distance.ToString(value, unit, precision, showAbbreviation);
        }

        public static string ToDistanceString(this double value, LinearUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            return Distance.ToString(value, unit, precision, showAbbreviation, numberFormat);
        }

        /// <summary>A longitude counted from the given prime meridian, in radians from Greenwich.</summary>
        public static double ToGreenwich(this double longitude, PrimeMeridianType primeMeridian, AngularUnit unit)
        {
            // The argument order differs from the callee. The longitude is the receiver here but
            // the second argument of PrimeMeridian.ToGreenwich, which takes the meridian first.
            return PrimeMeridian.ToGreenwich(primeMeridian, longitude, unit);
        }

        /// <summary>
        /// Latitude and longitude each go through their own converter class, not through Angle.
        /// </summary>
        public static double ToLatitude(this double value, AngularUnit unit)
        {
            return Latitude.ToValue(value, unit);
        }

        public static double ToLatitudeInUnit(this double value, AngularUnit unit)
        {
            return Latitude.ToUnit(value, unit);
        }

        public static double ToLongitude(this double value, AngularUnit unit)
        {
            return Longitude.ToValue(value, unit);
        }

        public static double ToLongitudeInUnit(this double value, AngularUnit unit)
        {
            return Longitude.ToUnit(value, unit);
        }

        public static double ToPressure(this double value, PressureUnit unit)
        {
            return Pressure.ToValue(value, unit);
        }

        public static double ToPressureInUnit(this double value, PressureUnit unit)
        {
            return Pressure.ToUnit(value, unit);
        }

        /// <summary>
        /// Same shape as ToAngle, but routed through RawAngle's conversion.
        /// </summary>
        public static double ToRawAngle(this double value, AngularUnit unit)
        {
            return RawAngle.ToValue(value, unit);
        }

        public static double ToRawAngleInUnit(this double value, AngularUnit unit)
        {
            return RawAngle.ToUnit(value, unit);
        }

        public static string ToRawAngleString(this double value, AngularUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            return RawAngle.ToString(value, unit, precision, showAbbreviation, numberFormat);
        }

        /// <summary>
        /// Only the SlopeUnit reaches Slope.ToValue. No angular unit is passed, unlike the
        /// Abbreviation.Get overload for slopes.
        /// </summary>
        public static double ToSlope(this double value, SlopeUnit unit)
        {
            return Slope.ToValue(value, unit);
        }

        public static string ToSlopeString(this double value, SlopeUnit unit, int precision)
        {
            return Slope.ToString(value, unit, precision);
        }

        public static double ToSlopeInUnit(this double value, SlopeUnit unit)
        {
            return Slope.ToUnit(value, unit);
        }

        /// <summary>
        /// Temperature takes its internal unit from Temperature.ToValue. This method adds nothing
        /// but the extension-call form.
        /// </summary>
        public static double ToTemperature(this double value, TemperatureUnit unit)
        {
            return Temperature.ToValue(value, unit);
        }

        public static double ToTemperatureInUnit(this double value, TemperatureUnit unit)
        {
            return Temperature.ToUnit(value, unit);
        }

        public static double ToVolumeInUnit(this double value, VolumeUnit unit)
        {
            return Volume.ToUnit(value, unit);
        }
    }
}
