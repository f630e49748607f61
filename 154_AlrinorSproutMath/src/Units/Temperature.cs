/*
 * Holds a temperature as kelvin in one field and converts it to and from Celsius and Fahrenheit.
 * Constructors, setters and the static helpers send each input through ToValue, which turns NaN or
 * infinite input into NaN, so the stored value is either a finite kelvin number or NaN, and
 * IsValid reports which. The constructors that take a value also mark input judged below zero
 * kelvin as NaN. Equality, ordering, hashing and the operators all use the kelvin value and ignore
 * Unit, which only records the unit last written and picks the ToString() output.
 */
using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Instances are mutable through Value, Celsius, Fahrenheit and Unit, so one used as a hash key
    /// or a sorted element can change its hash or order after insertion.
    /// </summary>
    public sealed class Temperature : IEquatable<Temperature>, IComparable<Temperature>
    {
        /// <summary>
        /// Kelvin, finite or NaN; never infinite, because every write goes through ToValue.
        /// </summary>
        private double temperatureValue;

        public Temperature()
        {
            Unit = TemperatureUnit.Kelvin;
            Value = 0.0;
        }

        /// <summary>
        /// The number is kelvin; anything below zero is stored as NaN, so new
        /// Temperature(-1).IsValid is false.
        /// </summary>
        public Temperature(double value)
        {
            Unit = TemperatureUnit.Kelvin;
            Value = value < 0.0 ? double.NaN : value;
        }

        public Temperature(double value, TemperatureUnit unit)
        {
            // Validity is judged by the ToTemperature extension; on a negative result Unit keeps
            // the requested unit while the value becomes NaN.
            if (value.ToTemperature(unit) < 0.0)
            {
                Unit = unit;
                Value = double.NaN; // Invalid Value (Negative Temperature in kelvin)
                return;
            }

            // Otherwise the value is converted to kelvin: 20 in Celsius stores 293.15.
            ToKelvin(value, unit);
        }

        /// <summary>
        /// Changing Unit does not touch the stored kelvin; it changes how the next Value assignment
        /// is read and what ToString() prints.
        /// </summary>
        public TemperatureUnit Unit { get; set; }

        public double Celsius
        {
            get { return ToCelsius(); }
            // Setting Celsius or Fahrenheit also switches Unit. These setters store negative
            // kelvin results as they are; only the constructors turn sub-zero input into NaN.
            set { ToKelvin(value, TemperatureUnit.Celsius); }
        }

        public double Fahrenheit
        {
            get { return ToFahrenheit(); }
            set { ToKelvin(value, TemperatureUnit.Fahrenheit); }
        }

        /// <summary>
        /// The getter always returns kelvin, while the setter reads its input in the current Unit:
        /// with Unit Celsius, assigning 20 stores 293.15, and Value then reads 293.15.
        /// </summary>
        public double Value
        {
            get { return temperatureValue; }
            set { ToKelvin(value, Unit); }
        }

        public bool IsValid
        {
            // False for a temperature built from sub-zero or non-finite input.
            get { return !double.IsNaN(Value); }
        }

        private double ToCelsius()
        {
            // NaN stays NaN through this arithmetic, so an invalid temperature reads NaN in every
            // unit.
            return Value - 273.15;
        }

        private double ToFahrenheit()
        {
            // Example: 300 K gives 540 - 459.67 = 80.33 °F.
            return (Value * (9.0 / 5.0)) - 459.67;
        }

        private void ToKelvin(double value, TemperatureUnit unit)
        {
            Unit = unit;
            temperatureValue = ToValue(value, unit);
        }

        public static bool operator ==(Temperature first, Temperature second)
        {
            // Object casts force reference tests; a plain == null here would re-enter this
            // operator. The null checks in the other operators and in Equals resolve to this
            // overload.
            if ((Object)first == null && (Object)second == null)
            {
                return true;
            }

            if ((Object)first == null || (Object)second == null)
            {
                return false;
            }

            return first.Equals(second);
        }

        public static bool operator ==(Temperature first, double value)
        {
            if ((Object)first == null)
            {
                return false;
            }

            // Compares kelvin with the raw double; a null instance is never equal to a number.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        public static bool operator >(Temperature first, Temperature second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Plain double comparison, so an invalid (NaN) temperature makes this and every other
            // ordering operator return false.
            return first.Value > second.Value;
        }

        public static bool operator >(Temperature first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value > value;
        }

        public static bool operator >=(Temperature first, Temperature second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value >= second.Value;
        }

        public static bool operator >=(Temperature first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        public static bool operator !=(Temperature first, Temperature second)
        {
            // Two nulls are equal under ==, so != returns false for them.
            return !(first == second);
        }

        public static bool operator !=(Temperature first, double value)
        {
            if ((Object)first == null)
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        public static bool operator <(Temperature first, Temperature second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value < second.Value;
        }

        public static bool operator <(Temperature first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value < value;
        }

        public static bool operator <=(Temperature first, Temperature second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value <= second.Value;
        }

        public static bool operator <=(Temperature first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value <= value;
        }

        public static double ToValue(double value, TemperatureUnit unit)
        {
            // Infinite input counts as invalid as well as NaN, which keeps infinities out of the
            // stored value.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case TemperatureUnit.Kelvin:
                    return value;
                case TemperatureUnit.Celsius:
                    return value + 273.15;
                case TemperatureUnit.Fahrenheit:
                    // Example: 32 °F gives 491.67 × 5 / 9 = 273.15 K.
                    return (value + 459.67) * (5.0 / 9.0);
                default:
                    throw new ArgumentException("Temperature unit not specified", "unit");
            }
        }

        /// <summary>
        /// Inverse of ToValue, reading value as kelvin; the private ToCelsius and ToFahrenheit use
        /// the same formulas.
        /// </summary>
        public static double ToUnit(double value, TemperatureUnit unit)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case TemperatureUnit.Kelvin:
                    return value;
                case TemperatureUnit.Celsius:
                    return value - 273.15;
                case TemperatureUnit.Fahrenheit:
                    return (value * (9.0 / 5.0)) - 459.67;
                default:
                    throw new ArgumentException("Temperature unit not specified", "unit");
            }
        }

        /// <summary>
        /// Matches whole names only, ignoring case and surrounding whitespace: " celsius " gives
        /// Celsius, but "C" throws. Null or empty gives Undefined, while a whitespace-only string
        /// trims to empty and throws.
        /// </summary>
        public static TemperatureUnit UnitFromString(String str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return TemperatureUnit.Undefined;
            }

            switch (str.Trim().ToUpperInvariant())
            {
                case "CELSIUS":
                    return TemperatureUnit.Celsius;
                case "KELVIN":
                    return TemperatureUnit.Kelvin;
                case "FAHRENHEIT":
                    return TemperatureUnit.Fahrenheit;
                default:
                    throw new ArgumentException("Temperature unit not known", "str");
            }
        }

        public static string ToString(double value, TemperatureUnit unit, int precision)
        {
            // value is always kelvin here, since new Temperature(value) ignores unit, which only
            // picks the output scale. ToString(20, TemperatureUnit.Celsius, 1) formats -253.15,
            // and a negative value yields a NaN temperature before formatting.
            return new Temperature(value).ToString(unit, precision);
        }

        public static string ToString(double value, TemperatureUnit unit, int precision, bool showAbbreviation)
        {
            return new Temperature(value).ToString(unit, precision, showAbbreviation);
        }

        public static string ToString(
            double value, TemperatureUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            return new Temperature(value).ToString(unit, precision, showAbbreviation, numberFormat);
        }

        /// <summary>
        /// double.CompareTo orders NaN below every number, so invalid temperatures sort first,
        /// whereas the &lt; and &gt; operators return false for them.
        /// </summary>
        public int CompareTo(Temperature other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Kelvin is the stored field itself; Undefined and any other unit throw.
        /// </summary>
        public double ConvertTo(TemperatureUnit unit)
        {
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    return Celsius;
                case TemperatureUnit.Fahrenheit:
                    return Fahrenheit;
                case TemperatureUnit.Kelvin:
                    return Value;
                default:
                    throw new ArgumentException("Temperature unit not specified", "unit");
            }
        }

        /// <summary>
        /// Throws on null, while Equals(object) returns false for null and for non-Temperature
        /// arguments.
        /// </summary>
        public bool Equals(Temperature other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            return MathPrecision.AlmostEqual(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            return obj is Temperature other && Equals(other);
        }

        /// <summary>
        /// Hashes the same kelvin value that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return MathPrecision.GetHashCodeWithError(Value);
        }

        #region " Compare "

        public int CompareTo(double item)
        {
            return Value.CompareTo(item);
        }

        /// <summary>
        /// The comparand is built through the validating constructor; if that constructor marks the
        /// input invalid, the comparand is NaN and any valid instance compares as 1.
        /// </summary>
        public int CompareTo(double item, TemperatureUnit unit)
        {
            return CompareTo(new Temperature(item, unit));
        }

        /// <summary>
        /// A non-Temperature argument fails the cast; null reaches CompareTo(Temperature) and
        /// throws ArgumentNullException.
        /// </summary>
        public int CompareTo(object value)
        {
            return CompareTo((Temperature)value);
        }

        #endregion

        #region " Boolean functions "

        public bool IsLargerThan(Temperature value)
        {
            return this > value;
        }

        public bool IsLargerThan(double value)
        {
            return this > value;
        }

        public bool IsLargerThan(double value, TemperatureUnit unit)
        {
            // When the new Temperature comes out NaN, this check and the other (value, unit)
            // checks return false.
            return IsLargerThan(new Temperature(value, unit));
        }

        public bool IsLargerOrEqualTo(Temperature value)
        {
            return this >= value;
        }

        public bool IsLargerOrEqualTo(double value)
        {
            return this >= value;
        }

        public bool IsLargerOrEqualTo(double value, TemperatureUnit unit)
        {
            return IsLargerOrEqualTo(new Temperature(value, unit));
        }

        public bool IsSmallerThan(Temperature value)
        {
            // A null argument throws ArgumentNullException from the operator, as in every
            // Temperature overload here.
            return this < value;
        }

        public bool IsSmallerThan(double value)
        {
            return this < value;
        }

        public bool IsSmallerThan(double value, TemperatureUnit unit)
        {
            return IsSmallerThan(new Temperature(value, unit));
        }

        public bool IsSmallerOrEqualTo(Temperature value)
        {
            return this <= value;
        }

        public bool IsSmallerOrEqualTo(double value)
        {
            return this <= value;
        }

        public bool IsSmallerOrEqualTo(double value, TemperatureUnit unit)
        {
            return IsSmallerOrEqualTo(new Temperature(value, unit));
        }

        #endregion

        #region " Creating Strings "

        public override string ToString()
        {
            // Prints in the current Unit with precision 2 and the abbreviation shown.
            return this.ToString(Unit);
        }

        public string ToString(TemperatureUnit unit)
        {
            return this.ToString(unit, 2);
        }

        public string ToString(TemperatureUnit unit, int precision)
        {
            return this.ToString(unit, precision, true);
        }

        public string ToString(TemperatureUnit unit, int precision, bool showAbbreviation)
        {
            return this.ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);
        }

        public string ToString(
            TemperatureUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            double v;
            string abbrv = null;
            // Each branch picks the number and, only when shown, its resource abbreviation; units
            // not named, such as Undefined, fall back to kelvin instead of throwing.
            switch (unit)
            {
                case TemperatureUnit.Kelvin:
                    v = Value;
                    if (showAbbreviation)
                    {
                        abbrv = Properties.Resources.Abbreviation_TemperatureUnit_Kelvin;
                    }

                    break;
                case TemperatureUnit.Celsius:
                    v = Celsius;
                    if (showAbbreviation)
                    {
                        abbrv = Properties.Resources.Abbreviation_TemperatureUnit_Celsius;
                    }

                    break;
                case TemperatureUnit.Fahrenheit:
                    v = Fahrenheit;
                    if (showAbbreviation)
                    {
                        abbrv = Properties.Resources.Abbreviation_TemperatureUnit_Fahrenheit;
                    }

                    break;
                default:
                    v = Value;
                    if (showAbbreviation)
                    {
                        abbrv = Properties.Resources.Abbreviation_TemperatureUnit_Kelvin;
                    }

                    break;
            }

            // abbrv is read only when showAbbreviation is true, and every branch sets it in that
            // case.
            return showAbbreviation
                ? FastConvert.ToString(v, 0, precision, numberFormat) + " " + abbrv
                : FastConvert.ToString(v, 0, precision, numberFormat);
        }

        #endregion
    }
}
