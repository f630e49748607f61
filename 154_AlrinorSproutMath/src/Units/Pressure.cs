using Alrinor.Sprout.Math.Properties;
using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Represents the pressure value.
    /// </summary>
    public sealed class Pressure : IEquatable<Pressure>, IComparable<Pressure>
    {
        #region private Members

        /// <summary>
        /// Always holds pascal, whatever Unit says. Every write goes through ToPascal, which
        /// converts from the given unit first. Unit only records the unit of the last write;
        /// ToString() and the Value setter use it as their default.
        /// </summary>
        double pressureValue;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:Alrinor.Sprout.Math.Units.Pressure" /> class.
        /// </summary>
        public Pressure()
        {
            // Unit must be set before Value, because the Value setter reads Unit to decide what
            // the incoming number means. Swapped, the zero would be read in whatever unit the enum
            // defaults to.
            Unit = PressureUnit.Pascal;
            Value = 0;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:Alrinor.Sprout.Math.Units.Pressure" /> class.
        /// </summary>
        /// <param name="value">
        /// The pressure value.
        /// </param>
        public Pressure(double value)
        {
            // Same order as the parameterless constructor, so value is taken as pascal.
            Unit = PressureUnit.Pascal;
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:Alrinor.Sprout.Math.Units.Pressure" /> class.
        /// </summary>
        /// <param name="value">
        /// The pressure value.
        /// </param>
        /// <param name="unit">
        /// The unit of the pressure value.
        /// </param>
        public Pressure(double value, PressureUnit unit)
        {
            // Sets Unit to unit and stores value converted to pascal. For example, (1013.25,
            // HectoPascal) stores 101325 with Unit HectoPascal. Undefined, or any unit not listed
            // in ToValue, throws ArgumentException.
            ToPascal(value, unit);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value in hecto pascal.
        /// </summary>
        public double HectoPascal
        {
            get
            {
                // Derived from the stored pascal: 101325 Pa reads as 1013.25.
                return ToHectoPascal();
            }
            set
            {
                // Setting any unit property also switches Unit to that unit, so a later ToString()
                // without arguments prints in it.
                ToPascal(
                    value,
                    PressureUnit.HectoPascal);
            }
        }

        /// <summary>
        /// Gets or sets the value in inch of mercury.
        /// </summary>
        public double InchOfMercury
        {
            get
            {
                // 101325 Pa reads as about 29.921 inHg.
                return ToInchOfMercury();
            }
            set
            {
                ToPascal(
                    value,
                    PressureUnit.InchOfMercury);
            }
        }

        /// <summary>
        /// Gets or sets the value in millibar.
        /// </summary>
        public double Millibar
        {
            get
            {
                // Millibar and hectopascal share the factor 0.01, so both read 1013.25 for 101325
                // Pa.
                return ToMilliBar();
            }
            set
            {
                ToPascal(
                    value,
                    PressureUnit.Millibar);
            }
        }

        /// <summary>
        /// Gets or sets the value in millimeter of mercury.
        /// </summary>
        public double MillimeterOfMercury
        {
            get
            {
                // 101325 Pa reads as about 760.002 mmHg, because the factor is based on 133.322 Pa
                // per mmHg.
                return ToMillimeterOfMercury();
            }
            set
            {
                ToPascal(
                    value,
                    PressureUnit.MillimeterOfMercury);
            }
        }

        /// <summary>
        /// Gets or sets the value in pound per square inch.
        /// </summary>
        public double PundsPerSquareInch
        {
            get
            {
                // 101325 Pa reads as about 14.696 psi.
                return ToPoundPerSquareInch();
            }
            set
            {
                ToPascal(
                    value,
                    PressureUnit.PoundPerSquareInch);
            }
        }

        /// <summary>
        /// Gets or sets the current unit.
        /// </summary>
        public PressureUnit Unit { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value
        {
            // Always pascal, even when Unit is another unit.
            get
            {
                return pressureValue;
            }
            set
            {
                // The incoming number is read in the current Unit, not in pascal. With Unit
                // HectoPascal, Value = 10 stores 1000, and the getter then returns 1000.
                ToPascal(
                    value,
                    Unit);
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Adds the second value to the first value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Returns the sum of first and second.
        /// </returns>
        public static Pressure operator +(Pressure first, Pressure second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The sum is in pascal and the result always has Unit Pascal; the operands' units are
            // dropped. 1 hPa + 2 hPa gives Value 300 with Unit Pascal. A sum that overflows to
            // infinity is stored as NaN, because ToValue maps infinities to NaN.
            return new Pressure(first.Value + second.Value);
        }

        /// <summary>
        /// Adds the value to the first value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The second value.
        /// </param>
        /// <returns>
        /// Returns the sum of first and value.
        /// </returns>
        public static Pressure operator +(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // value is in pascal, not in first.Unit.
            return new Pressure(first.Value + value);
        }

        /// <summary>
        /// Divides the first by the value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns the division of first and value.
        /// </returns>
        public static Pressure operator /(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // Dividing by zero gives infinity or NaN in double arithmetic. Both end up stored as
            // NaN through ToValue, and no exception is thrown.
            return new Pressure(first.Value / value);
        }

        /// <summary>
        /// Compares the first and second values.
        /// </summary>
        /// <param name="first">
        /// The first.
        /// </param>
        /// <param name="second">
        /// The second.
        /// </param>
        /// <returns>
        /// Yes if values are equal, no if not.
        /// </returns>
        public static bool operator ==(Pressure first, Pressure second)
        {
            // The casts to object force reference comparison. Without them these null checks would
            // call this operator again and recurse until the stack overflows.
            if ((object)first == null && (object)second == null)
            {
                return true;
            }

            if ((object)first == null || (object)second == null)
            {
                return false;
            }

            // Tolerant comparison of the pascal values through MathPrecision.AlmostEqual. Unit is
            // ignored, so 1 hPa equals 100 Pa.
            return first.Equals(second);
        }

        /// <summary>
        /// Compares the first value and a second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator ==(Pressure first, double value)
        {
            // The null literal binds to the (Pressure, Pressure) overload, which handles a null
            // operand through its object casts.
            if (first == null)
            {
                return false;
            }

            // value is in pascal. Equality with a number is tolerant, while <, >, <= and >=
            // compare exactly, so p == x and p > x can both be true for nearly equal values.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Checks if the first value is larger than the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator >(Pressure first, Pressure second)
        {
            // Ordering operators reject null operands, unlike == and !=, which accept them.
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Exact comparison of the pascal values with no tolerance. Any comparison involving
            // NaN is false.
            return first.Value > second.Value;
        }

        /// <summary>
        /// Checks if the first value is larger than the second value.
        /// </summary>
        /// <param name="first">The first value.</param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator >(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // value is in pascal.
            return first.Value > value;
        }

        /// <summary>
        /// Checks if the first value is larger or equal to the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator >=(Pressure first, Pressure second)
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

        /// <summary>
        /// Checks if the first value is larger or equal to the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator >=(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        /// <summary>
        /// Checks if the first value is not equal to the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator !=(Pressure first, Pressure second)
        {
            // Inherits the null handling of ==: two nulls are equal, and one null against an
            // instance is unequal.
            return !(first == second);
        }

        /// <summary>
        /// Checks if the first value is not equal to the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator !=(Pressure first, double value)
        {
            // Kept as the negation of ==(Pressure, double), which returns false for null.
            if (first == null)
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Checks if the first value is smaller than the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator <(Pressure first, Pressure second)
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

        /// <summary>
        /// Checks if the first value is smaller than the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator <(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value < value;
        }

        /// <summary>
        /// Checks if the first value is smaller or equalt to the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator <=(Pressure first, Pressure second)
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

        /// <summary>
        /// Checks if the first value is smaller or equalt to the second value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public static bool operator <=(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value <= value;
        }

        /// <summary>
        /// Multiplies the first with the value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns the product of first and value.
        /// </returns>
        public static Pressure operator *(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // The result is in pascal with Unit Pascal. A product that overflows to infinity is
            // stored as NaN.
            return new Pressure(first.Value * value);
        }

        /// <summary>
        /// Subtracts the second value from the first value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="second">
        /// The second value.
        /// </param>
        /// <returns>
        /// Returns the difference of first and second.
        /// </returns>
        public static Pressure operator -(Pressure first, Pressure second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The result is in pascal with Unit Pascal, so 5 hPa - 2 hPa gives Value 300.
            return new Pressure(first.Value - second.Value);
        }

        /// <summary>
        /// Subtracts the value from the first value.
        /// </summary>
        /// <param name="first">
        /// The first value.
        /// </param>
        /// <param name="value">
        /// The second value.
        /// </param>
        /// <returns>
        /// Returns the calculated value.
        /// </returns>
        public static Pressure operator -(Pressure first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // value is in pascal.
            return new Pressure(first.Value - value);
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Converts a pascal value to a string
        /// in the specified unit.
        /// </summary>
        /// <param name="value">
        /// The value to convert.
        /// </param>
        /// <param name="unit">
        /// The unit of the string value.
        /// </param>
        /// <param name="precision">
        /// The value precision.
        /// </param>
        /// <returns>
        /// Returns the string value.
        /// </returns>
        public static string ToString(double value, PressureUnit unit,
            int precision)
        {
            // value is taken as pascal, because Pressure(double) sets Unit to Pascal before
            // storing.
            return new Pressure(value).ToString(unit, precision);
        }

        /// <summary>
        /// Converts a pascal value to a string
        /// in the specified unit.
        /// </summary>
        /// <param name="value">
        /// The value to convert.
        /// </param>
        /// <param name="unit">
        /// The unit of the string value.
        /// </param>
        /// <param name="precision">
        /// The value precision.
        /// </param>
        /// <param name="showAbbreviation">
        /// if set to <c>true</c> [show abbreviation].
        /// </param>
        /// <returns>
        /// Returns the string value.
        /// </returns>
        public static string ToString(double value, PressureUnit unit,
            int precision, bool showAbbreviation)
        {
            return new Pressure(value).ToString(unit, precision, showAbbreviation);
        }

        /// <summary>
        /// Converts a pascal value to a string
        /// in the specified unit.
        /// </summary>
        /// <param name="value">
        /// The value to convert.
        /// </param>
        /// <param name="unit">
        /// The unit of the string value.
        /// </param>
        /// <param name="precision">
        /// The value precision.
        /// </param>
        /// <param name="showAbbreviation">
        /// if set to <c>true</c> [show abbreviation].
        /// </param>
        /// <param name="numberFormat">
        /// The number format to be used when converting to string.
        /// </param>
        /// <returns>
        /// Returns the string value.
        /// </returns>
        public static string ToString(double value, PressureUnit unit,
            int precision, bool showAbbreviation,
            MathNumberFormat numberFormat)
        {
            return new Pressure(value).ToString(
                unit,
                precision,
                showAbbreviation,
                numberFormat);
        }

        /// <summary>
        /// Converts a pascal value to
        /// the specified unit.
        /// </summary>
        /// <param name="value">
        /// The pascal value to convert.
        /// </param>
        /// <param name="unit">
        /// The target unit.
        /// </param>
        /// <returns>
        /// Returns the value converted to the specified unit.
        /// </returns>
        public static double ToUnit(double value,
            PressureUnit unit)
        {
            // Infinities are mapped to NaN as well, not passed through.
            if (double.IsNaN(value) ||
                double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case PressureUnit.InchOfMercury:
                    {
                        // Reciprocal of the 3386.389 factor in ToValue, so a value converted in
                        // and back out returns to itself up to rounding. 101325 Pa gives about
                        // 29.921.
                        return value * 0.000295299801647;
                    }
                case PressureUnit.HectoPascal:
                    {
                        // Hectopascal and millibar share this factor; 101325 Pa gives 1013.25.
                        return value * 0.01;
                    }
                case PressureUnit.Millibar:
                    {
                        return value * 0.01;
                    }
                case PressureUnit.MillimeterOfMercury:
                    {
                        // Reciprocal of the 133.322 used in ToValue; 101325 Pa gives about
                        // 760.002.
                        return value * 0.0075006375541921;
                    }
                case PressureUnit.Pascal:
                    {
                        return value;
                    }
                case PressureUnit.PoundPerSquareInch:
                    {
                        // Reciprocal of the ToValue factor; 101325 Pa gives about 14.696.
                        return value * 0.00014503773773022;
                    }
                case PressureUnit.Bar:
                    {
                        return value * 0.00001;
                    }
                case PressureUnit.InchOfWater:
                    {
                        // Conventional inch of water, 0.0254 m x 1000 kg/m3 x 9.80665 m/s2.
                        return value / 249.08891;
                    }
                default:
                    {
                        // Reached for Undefined and for any value not listed above.
                        throw new ArgumentException(
                            "Pressure unit not specified",
                            "unit");
                    }
            }
        }

        /// <summary>
        /// Converts a value from the specified unit
        /// to pascal.
        /// </summary>
        /// <param name="value">
        /// The value to convert.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns the converted pascal value.
        /// </returns>
        public static double ToValue(double value,
            PressureUnit unit)
        {
            // Infinities become NaN here. Every stored value passes through this method, so no
            // Pressure ever holds an infinity.
            if (double.IsNaN(value) ||
                double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case PressureUnit.Pascal:
                    {
                        return value;
                    }
                case PressureUnit.HectoPascal:
                    {
                        // Same factor as millibar. Each ToUnit factor must stay the reciprocal of
                        // the one here, and the private To... methods repeat the ToUnit factors.
                        return value * 100;
                    }
                case PressureUnit.Millibar:
                    {
                        return value * 100;
                    }
                case PressureUnit.MillimeterOfMercury:
                    {
                        // 760 mmHg gives 101324.72 Pa.
                        return value * 133.322;
                    }
                case PressureUnit.InchOfMercury:
                    {
                        return value * 3386.389;
                    }
                case PressureUnit.PoundPerSquareInch:
                    {
                        return value * 6894.757293168;
                    }
                case PressureUnit.Bar:
                    {
                        return value * 100000;
                    }
                case PressureUnit.InchOfWater:
                    {
                        return value * 249.08891;
                    }
                default:
                    {
                        // Undefined is rejected, so no Pressure can be built or assigned in that
                        // unit. When called from ToPascal, Unit has already been set by the time
                        // this throws.
                        throw new ArgumentException(
                            "Pressure unit not specified",
                            "unit");
                    }
            }
        }

        /// <summary>
        /// Gets the unit from a string.
        /// </summary>
        /// <param name="str">
        /// The string.
        /// </param>
        /// <returns>
        /// Returns the unit or undefined if
        /// the string is null or empty.
        /// </returns>
        /// <exception cref="T:System.ArgumentException">
        /// The unit is not known.
        /// </exception>
        public static PressureUnit UnitFromString(string str)
        {
            // Null and empty give Undefined rather than throwing. Whitespace-only text is not
            // empty here; it trims to an empty string and throws below.
            if (string.IsNullOrEmpty(str))
            {
                return PressureUnit.Undefined;
            }

            // Matching ignores case and surrounding whitespace, so " inHg " gives InchOfMercury.
            switch (str.Trim().ToUpperInvariant())
            {
                // Only the spellings listed in this switch are recognized; anything else throws
                // ArgumentException.
                case "INCHHG":
                case "INHG":
                    {
                        return PressureUnit.InchOfMercury;
                    }
                case "HPA":
                    {
                        return PressureUnit.HectoPascal;
                    }
                case "MBAR":
                case "MILLIBARS":
                    {
                        return PressureUnit.Millibar;
                    }
                case "MMHG":
                case "MILLIMETERHG":
                    {
                        return PressureUnit.MillimeterOfMercury;
                    }
                default:
                    {
                        throw new ArgumentException(
                            "Pressure unit not known",
                            "str");
                    }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Adds the specified value and returns
        /// the result.
        /// </summary>
        /// <param name="value">
        /// The value to add.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Add(Pressure value)
        {
            // A null value throws ArgumentNullException. The result has Unit Pascal.
            return this + value;
        }

        /// <summary>
        /// Adds the specified value and returns
        /// the result.
        /// </summary>
        /// <param name="value">
        /// The value to add.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Add(double value)
        {
            // value is in pascal.
            return this + value;
        }

        /// <summary>
        /// Adds the specified value and returns
        /// the result.
        /// </summary>
        /// <param name="value">
        /// The value to add.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Add(double value, PressureUnit unit)
        {
            // value is converted to pascal first: 100 Pa plus (1, HectoPascal) gives 200 Pa.
            return Add(new Pressure(value, unit));
        }

        /// <summary>
        /// Compares this instance to the specified value.
        /// </summary>
        /// <param name="other">
        /// The value.
        /// </param>
        /// <returns>
        /// Lower value if this less than other, 0 if this
        /// equals other, higher value if this greater than other
        /// </returns>
        public int CompareTo(Pressure other)
        {
            // Null throws here, so nothing orders null before an instance.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Exact comparison with double.CompareTo semantics. NaN sorts below every number and
            // compares equal to NaN, whereas the ordering operators return false for NaN. Two
            // values within the Equals tolerance can still compare as nonzero.
            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Compares this instance to the specified value.
        /// </summary>
        /// <param name="item">
        /// The value.
        /// </param>
        /// <returns>
        /// Lower value if this less than other, 0 if this
        /// equals other, higher value if this greater than other
        /// </returns>
        public int CompareTo(double item)
        {
            // item is in pascal.
            return Value.CompareTo(item);
        }

        /// <summary>
        /// Compares this instance to the specified value.
        /// </summary>
        /// <param name="item">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Lower value if this less than other, 0 if this
        /// equals other, higher value if this greater than other
        /// </returns>
        public int CompareTo(double item, 
            PressureUnit unit)
        {
            // item is converted to pascal before comparing; an Undefined unit throws
            // ArgumentException.
            return CompareTo(new Pressure(item, unit));
        }

        /// <summary>
        /// Compares this instance with a specified object.
        /// </summary>
        /// <param name="value">
        /// An object to compare.
        /// </param>
        /// <returns>
        /// Value indicating the comparison result.
        /// </returns>
        public int CompareTo(object value)
        {
            // A non-null object that is not a Pressure throws InvalidCastException. Null passes
            // the cast and then throws ArgumentNullException.
            return CompareTo((Pressure)value);
        }

        /// <summary>
        /// Converts the value to the specified unit. The conversion
        /// is done on the fly and only returns the converted value.
        /// It does not change the owned value.
        /// </summary>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns the value as double in the specified unit.
        /// </returns>
        public double ConvertTo(PressureUnit unit)
        {
            // Unlike ToString, an Undefined unit throws here instead of falling back to pascal.
            switch (unit)
            {
                case PressureUnit.HectoPascal:
                    {
                        return HectoPascal;
                    }
                case PressureUnit.InchOfMercury:
                    {
                        return InchOfMercury;
                    }
                case PressureUnit.Millibar:
                    {
                        return Millibar;
                    }
                case PressureUnit.MillimeterOfMercury:
                    {
                        return MillimeterOfMercury;
                    }
                case PressureUnit.Pascal:
                    {
                        // Value is already pascal, so no factor is applied.
                        return Value;
                    }
                case PressureUnit.PoundPerSquareInch:
                    {
                        return PundsPerSquareInch;
                    }
                case PressureUnit.Bar:
                case PressureUnit.InchOfWater:
                    {
                        return ToUnit(Value, unit);
                    }
                default:
                    {
                        throw new ArgumentException(
                            "Pressure unit not specified",
                            "unit");
                    }
            }
        }

        /// <summary>
        /// Divides by the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Divide(double value)
        {
            // Dividing by zero yields a NaN value, not an exception.
            return this / value;
        }

        /// <summary>
        /// Compare this instance with the specified instance.
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// Yes if this instance has the same value. No
        /// if it has not the same value.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// other is null.
        /// </exception>
        public bool Equals(Pressure other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Tolerant and independent of Unit: 1 hPa equals 100 Pa.
            return MathPrecision.AlmostEqual(Value, other.Value);
        }

        /// <summary>
        /// Checks if this instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">
        /// Checks if this instance is equal to the specified object.
        /// </param>
        /// <returns>
        /// True if both are equal, false if not.
        /// </returns>
        public override bool Equals(Object obj)
        {
            return obj is Pressure other && Equals(other);
        }

        /// <summary>
        /// Returns a hashcode for this instance.
        /// </summary>
        /// <returns>
        /// Returns a hashcode for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes only the pascal value, the same quantity Equals compares; Unit plays no part.
            return MathPrecision.GetHashCodeWithError(Value);
        }

        /// <summary>
        /// Checks if this instance is larger or equal to the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is larger or
        /// equal to the specified value.
        /// </returns>
        public bool IsLargerOrEqualTo(Pressure value)
        {
            // Delegates to >=, so a null value throws ArgumentNullException.
            return this >= value;
        }

        /// <summary>
        /// Checks if this instance is larger or equal to the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is larger or
        /// equal to the specified value.
        /// </returns>
        public bool IsLargerOrEqualTo(double value)
        {
            // value is in pascal.
            return this >= value;
        }

        /// <summary>
        /// Checks if this instance is larger or equal to the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is larger or
        /// equal to the specified value.
        /// </returns>
        public bool IsLargerOrEqualTo(double value,
            PressureUnit unit)
        {
            // value is converted to pascal first; an Undefined unit throws ArgumentException.
            return IsLargerOrEqualTo(new Pressure(value, unit));
        }

        /// <summary>
        /// Checks if this instance is larger than the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// larger than the specified value.
        /// </returns>
        public bool IsLargerThan(Pressure value)
        {
            return this > value;
        }

        /// <summary>
        /// Checks if this instance is larger than the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// larger than the specified value.
        /// </returns>
        public bool IsLargerThan(double value)
        {
            return this > value;
        }

        /// <summary>
        /// Checks if this instance is larger than the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// larger than the specified value.
        /// </returns>
        public bool IsLargerThan(double value, 
            PressureUnit unit)
        {
            return IsLargerThan(new Pressure(value, unit));
        }

        /// <summary>
        /// Checks if this instance is smaller or equal
        /// to the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// smaller or equal to the specified value.
        /// </returns>
        public bool IsSmallerOrEqualTo(Pressure value)
        {
            return this <= value;
        }

        /// <summary>
        /// Checks if this instance is smaller or equal
        /// to the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// smaller or equal to the specified value.
        /// </returns>
        public bool IsSmallerOrEqualTo(double value)
        {
            return this <= value;
        }

        /// <summary>
        /// Checks if this instance is smaller or equal
        /// to the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// smaller or equal to the specified value.
        /// </returns>
        public bool IsSmallerOrEqualTo(double value,
            PressureUnit unit)
        {
            return IsSmallerOrEqualTo(new Pressure(value, unit));
        }

        /// <summary>
        /// Checks if this instance is smaller than
        /// the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// smaller than the specified value.
        /// </returns>
        public bool IsSmallerThan(Pressure value)
        {
            return this < value;
        }

        /// <summary>
        /// Checks if this instance is smaller than
        /// the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// smaller than the specified value.
        /// </returns>
        public bool IsSmallerThan(double value)
        {
            return this < value;
        }

        /// <summary>
        /// Checks if this instance is smaller than
        /// the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns True if this instance value is
        /// smaller than the specified value.
        /// </returns>
        public bool IsSmallerThan(double value,
            PressureUnit unit)
        {
            return IsSmallerThan(new Pressure(value, unit));
        }

        /// <summary>
        /// Multiplies by the specified value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Multiply(double value)
        {
            // The result has Unit Pascal, regardless of this instance's Unit.
            return this * value;
        }

        /// <summary>
        /// Subtracts the specified value and returns
        /// the result.
        /// </summary>
        /// <param name="value">
        /// The value to subtract.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Subtract(Pressure value)
        {
            return this - value;
        }

        /// <summary>
        /// Subtracts the specified value and returns
        /// the result.
        /// </summary>
        /// <param name="value">
        /// The value to subtract.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Subtract(double value)
        {
            return this - value;
        }

        /// <summary>
        /// Subtracts the specified value and returns
        /// the result.
        /// </summary>
        /// <param name="value">
        /// The value to subtract.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <returns>
        /// Returns the result.
        /// </returns>
        public Pressure Subtract(double value, PressureUnit unit)
        {
            // 300 Pa minus (1, HectoPascal) gives 200 Pa with Unit Pascal.
            return Subtract(new Pressure(value, unit));
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string
        /// encoding using the current unit.
        /// </summary>
        /// <returns>
        /// Returns the current value as string.
        /// </returns>
        public override string ToString()
        {
            // Prints in the unit of the last write, with three decimals and the abbreviation.
            // After any arithmetic operator that unit is Pascal.
            return ToString(Unit);
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string
        /// encoding using the specified unit.
        /// </summary>
        /// <param name="unit">
        /// The value unit.
        /// </param>
        /// <returns>
        /// Returns the value as string in the specified unit.
        /// </returns>
        public string ToString(PressureUnit unit)
        {
            // Default precision is 3.
            return ToString(unit, 3);
        }

        /// <summary>
        /// Converts the value to a string.
        /// </summary>
        /// <param name="unit">
        /// The value unit.
        /// </param>
        /// <param name="precision">
        /// The value precision.
        /// </param>
        /// <returns>
        /// Returns the string value.
        /// </returns>
        public string ToString(PressureUnit unit, int precision)
        {
            // The abbreviation is shown by default.
            return ToString(unit, precision, true);
        }

        /// <summary>
        /// Converts the value to a string.
        /// </summary>
        /// <param name="unit">
        /// The value unit.
        /// </param>
        /// <param name="precision">
        /// The value precision.
        /// </param>
        /// <param name="showAbbreviation">
        /// if set to <c>true</c> then shows abbreviation.
        /// </param>
        /// <returns>
        /// Returns the string value.
        /// </returns>
        public string ToString(PressureUnit unit, int precision,
            bool showAbbreviation)
        {
            return ToString(
                unit,
                precision,
                showAbbreviation,
                MathNumberFormat.Default);
        }

        /// <summary>
        /// Converts the value to a string.
        /// </summary>
        /// <param name="unit">
        /// The value unit.
        /// </param>
        /// <param name="precision">
        /// The value precision.
        /// </param>
        /// <param name="showAbbreviation">
        /// if set to <c>true</c> [show abbreviation].
        /// </param>
        /// <param name="numberFormat">
        /// The number format to be used when converting to string.
        /// </param>
        /// <returns>
        /// Returns the string value.
        /// </returns>
        public string ToString(PressureUnit unit, int precision,
            bool showAbbreviation, MathNumberFormat numberFormat)
        {
            double v;
            // Stays null when showAbbreviation is false; it is only read in that case's opposite
            // branch.
            string abbreviation = null;

            switch (unit)
            {
                case PressureUnit.Pascal:
                    {
                        v = Value;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_Pascal;
                        }
                        break;
                    }
                case PressureUnit.HectoPascal:
                    {
                        v = HectoPascal;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_HectoPascal;
                        }
                        break;
                    }
                case PressureUnit.MillimeterOfMercury:
                    {
                        v = MillimeterOfMercury;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_MillimeterOfMercury;
                        }
                        break;
                    }
                case PressureUnit.InchOfMercury:
                    {
                        v = InchOfMercury;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_InchOfMercury;
                        }
                        break;
                    }
                case PressureUnit.PoundPerSquareInch:
                    {
                        v = PundsPerSquareInch;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_PoundPerSquareInch;
                        }
                        break;
                    }
                case PressureUnit.Millibar:
                    {
                        v = Millibar;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_MilliBar;
                        }
                        break;
                    }
                case PressureUnit.Bar:
                    {
                        v = ToUnit(Value, unit);
                        abbreviation = "bar";
                        break;
                    }
                case PressureUnit.InchOfWater:
                    {
                        v = ToUnit(Value, unit);
                        abbreviation = "inH2O";
                        break;
                    }
                // Undefined and unlisted units fall back to pascal and the pascal abbreviation
                // instead of throwing.
                default:
                    {
                        v = Value;

                        if (showAbbreviation)
                        {
                            abbreviation =
                                Resources.Abbreviation_PressureUnit_Pascal;
                        }
                        break;
                    }
            }

            // Number and abbreviation are joined by a single space. Without the abbreviation, only
            // the formatted number is returned.
            return showAbbreviation ?
                 FastConvert.ToString(v, 0,
                    precision, numberFormat) + " " + abbreviation :
                 FastConvert.ToString(v, 0,
                    precision, numberFormat);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Converts the value to hecto pascal.
        /// </summary>
        /// <returns>
        /// Returns the value converted to hecto pascal.
        /// </returns>
        double ToHectoPascal()
        {
            // Must match the HectoPascal factor in ToUnit. The properties, ConvertTo and ToString
            // read this copy, while the static ToUnit has its own.
            return Value * 0.01;
        }

        /// <summary>
        /// Converts the value to inch of mercury.
        /// </summary>
        /// <returns>
        /// Returns the value converted to inch of mercury.
        /// </returns>
        double ToInchOfMercury()
        {
            // Must match the InchOfMercury factor in ToUnit.
            return Value * 0.000295299801647;
        }

        /// <summary>
        /// Converts the value to milli bar.
        /// </summary>
        /// <returns>
        /// Returns the value converted to milli bar.
        /// </returns>
        double ToMilliBar()
        {
            // Must match the Millibar factor in ToUnit.
            return Value * 0.01;
        }

        /// <summary>
        /// Converts the value to millimeter of mercury.
        /// </summary>
        /// <returns>
        /// Returns the value converted to millimeter of mercury.
        /// </returns>
        double ToMillimeterOfMercury()
        {
            // Must match the MillimeterOfMercury factor in ToUnit.
            return Value * 0.0075006375541921;
        }

        /// <summary>
        /// Stores value as pascal.
        /// </summary>
        /// <param name="value">
        /// The value to convert.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        void ToPascal(double value, PressureUnit unit)
        {
            // Unit is assigned before the conversion. If ToValue throws for an unknown unit, Unit
            // has already changed while the stored pascal value stays as before.
            Unit = unit;
            // Every write to the stored value passes here, so it is always pascal and never
            // infinite.
            pressureValue = ToValue(value, unit);
        }

        /// <summary>
        /// Converts the value to pound per square inch.
        /// </summary>
        /// <returns>
        /// Returns the value converted to pound per square inch.
        /// </returns>
        double ToPoundPerSquareInch()
        {
            // Must match the PoundPerSquareInch factor in ToUnit.
            return Value * 0.00014503773773022;
        }

        #endregion
    }
}
