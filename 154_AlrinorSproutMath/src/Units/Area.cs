using System;
using Alrinor.Sprout.Math.Properties;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Represents the area (such as a floor).
    /// </summary>
    public sealed class Area : IEquatable<Area>, IComparable<Area>
    {
        /// <summary>
        /// Always holds square meters, or NaN. It is only written by ToSquareMeters, so every write
        /// passes through ToValue.
        /// </summary>
        double areaValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> class.
        /// </summary>
        public Area()
        {
            // Unit must be set before Value. The Value setter converts from the current Unit, and
            // ToValue throws for a unit it does not list.
            Unit = AreaUnit.SquareMeter;
            Value = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        public Area(double value, AreaUnit unit)
        {
            // The value is read in unit, and unit stays as the display unit. Undefined throws,
            // unless value is NaN or infinite, in which case the area becomes NaN.
            ToSquareMeters(value, unit);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public Area(double value)
        {
            // Unit is set first, so the number is taken as square meters.
            Unit = AreaUnit.SquareMeter;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the acre.
        /// </summary>
        /// <value>
        /// The acre.
        /// </value>
        public double Acre
        {
            // Each unit getter converts from square meters on every read. No value is ever stored
            // in the other units.
            get { return ToAcres(); }
            // Every unit setter also changes Unit, so ToString() then prints in that unit. Setting
            // Acre = 1 stores 4046.8564224 m² with Unit = Acre.
            set { ToSquareMeters(value, AreaUnit.Acre); }
        }

        /// <summary>
        /// Gets or sets the hectare.
        /// </summary>
        /// <value>
        /// The hectare.
        /// </value>
        public double Hectare
        {
            get { return ToHectare(); }
            set { ToSquareMeters(value, AreaUnit.Hectare); }
        }

        /// <summary>
        /// Gets or sets the square centimeters.
        /// </summary>
        /// <value>
        /// The square centimeters.
        /// </value>
        public double SquareCentimeters
        {
            get { return ToSquareCentimeters(); }
            set { ToSquareMeters(value, AreaUnit.SquareCentimeter); }
        }

        /// <summary>
        /// Gets or sets the square feet.
        /// </summary>
        /// <value>
        /// The square feet.
        /// </value>
        public double SquareFeet
        {
            get { return ToSquareFeet(); }
            set { ToSquareMeters(value, AreaUnit.SquareFeet); }
        }

        /// <summary>
        /// Gets or sets the square inch.
        /// </summary>
        /// <value>
        /// The square inch.
        /// </value>
        public double SquareInch
        {
            get { return ToSquareInches(); }
            set { ToSquareMeters(value, AreaUnit.SquareInch); }
        }

        /// <summary>
        /// Gets or sets the square kilometers.
        /// </summary>
        /// <value>
        /// The square kilometers.
        /// </value>
        public double SquareKilometers
        {
            get { return ToSquareKilometers(); }
            set { ToSquareMeters(value, AreaUnit.SquareKilometers); }
        }

        /// <summary>
        /// Gets or sets the square miles.
        /// </summary>
        /// <value>
        /// The square miles.
        /// </value>
        public double SquareMiles
        {
            get { return ToSquareMiles(); }
            set { ToSquareMeters(value, AreaUnit.SquareMiles); }
        }

        /// <summary>
        /// Gets or sets the square millimeter.
        /// </summary>
        /// <value>
        /// The square millimeter.
        /// </value>
        public double SquareMillimeters
        {
            get { return ToSquareMillimeters(); }
            set { ToSquareMeters(value, AreaUnit.SquareMillimeter); }
        }

        /// <summary>
        /// Gets or sets the square us survey feet.
        /// </summary>
        /// <value>
        /// The square us survey feet.
        /// </value>
        public double SquareUsSurveyFeet
        {
            get { return ToSquareUsSurveyFeet(); }
            set { ToSquareMeters(value, AreaUnit.SquareUsSurveyFeet); }
        }

        /// <summary>
        /// Gets or sets the square us survey miles.
        /// </summary>
        /// <value>
        /// The square us survey miles.
        /// </value>
        public double SquareUsSurveyMiles
        {
            get { return ToSquareUsSurveyMiles(); }
            set { ToSquareMeters(value, AreaUnit.SquareUsSurveyMiles); }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public AreaUnit Unit { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double Value
        {
            // Always square meters, whatever Unit holds. Unit only decides how setters read input
            // and how ToString() prints.
            get { return areaValue; }
            // The number is read in the current Unit and converted to square meters, but the
            // getter returns square meters. With Unit = Hectare, setting Value = 2 stores 20000,
            // and Value then reads 20000.
            set { ToSquareMeters(value, Unit); }
        }

        /// <summary>
        /// Gets or sets the square yards.
        /// </summary>
        /// <value>
        /// The square yards.
        /// </value>
        public double SquareYards
        {
            get { return ToSquareYards(); }
            set { ToSquareMeters(value, AreaUnit.SquareYards); }
        }

        /// <summary>
        /// Implements the operator +.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Area operator +(Area first, Area second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The result is built from square meters, so its Unit is always SquareMeter, whatever
            // units the operands were created with.
            return new Area(first.Value + second.Value);
        }

        /// <summary>
        /// Implements the operator +.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Area operator +(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // The double is square meters. An Area shown in acres plus 1 gains 1 m², not 1 acre.
            return new Area(first.Value + value);
        }

        /// <summary>
        /// Implements the operator /.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static double operator /(Area first, Area second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Returns a plain ratio; units cancel because both sides are square meters. Example: 2
            // ha / 1 ha = 2. A zero denominator gives infinity or NaN, not an exception.
            return first.Value / second.Value;
        }

        /// <summary>
        /// Implements the operator /.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Area operator /(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // Dividing by zero gives infinity, and the constructor turns that into a NaN area
            // instead of throwing.
            return new Area(first.Value / value);
        }

        /// <summary>
        /// Implements the operator /.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Distance operator /(Area first, Distance value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return new Distance(first.Value / value.Value);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(Area first, Area second)
        {
            // Uses "is null" because "== null" here would call this operator again and recurse.
            // The other members' "== null" checks rely on this overload handling null before it
            // reaches Equals.
            if (first is null && second is null)
            {
                return true;
            }

            if (first is null || second is null)
            {
                return false;
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(Area first, double value)
        {
            if (first is null)
            {
                return false;
            }

            // Compares square meters within the MathPrecision tolerance. The Unit of first plays
            // no part.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(Area first, Area second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Ordering operators compare exact values, while == allows a tolerance, so a == b and
            // a > b can both be true. If either side is NaN, the result is false.
            return first.Value > second.Value;
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value > value;
        }

        /// <summary>
        /// Implements the operator &gt;=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >=(Area first, Area second)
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
        /// Implements the operator &gt;=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >=(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(Area first, Area second)
        {
            // Null handling comes from operator ==. Two nulls give false, one null gives true, and
            // nothing throws.
            return !(first == second);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(Area first, double value)
        {
            if (first is null)
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(Area first, Area second)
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
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value < value;
        }

        /// <summary>
        /// Implements the operator &lt;=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <=(Area first, Area second)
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
        /// Implements the operator &lt;=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <=(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value <= value;
        }

        /// <summary>
        /// Implements the operator *.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Volume operator *(Area first, Distance value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return new Volume(first.Value * value.Value);
        }

        /// <summary>
        /// Implements the operator *.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Area operator *(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // A product that overflows to infinity becomes a NaN area through the constructor.
            return new Area(first.Value * value);
        }

        /// <summary>
        /// Implements the operator -.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Area operator -(Area first, Area second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Returns a NaN area instead of a negative one. Equal areas give zero. The check is
            // exact, so when first is below second only by rounding, the result is NaN even though
            // first == second is true. Example: 5 m² - 8 m² gives NaN.
            return first < second ? new Area(double.NaN) : new Area(first.Value - second.Value);
        }

        /// <summary>
        /// Implements the operator -.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static Area operator -(Area first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // The double is square meters. An Area in acres minus 1 removes 1 m², not 1 acre.
            return first < value ? new Area(double.NaN) : new Area(first.Value - value);
        }

        /// <summary>
        /// Gets the kind of the unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>
        /// A UnitKind defining the kind of this area unit.
        /// </returns>
        /// <exception cref="System.ArgumentOutOfRangeException">unit - null</exception>
        public static UnitKind GetUnitKind(AreaUnit unit)
        {
            // The US survey units count as Imperial. Undefined is a valid input here, unlike in
            // ToValue, ToUnit and ConvertTo.
            switch (unit)
            {
                case AreaUnit.Undefined:
                    return UnitKind.Undefined;

                case AreaUnit.Hectare:
                case AreaUnit.SquareMeter:
                case AreaUnit.SquareMillimeter:
                case AreaUnit.SquareCentimeter:
                case AreaUnit.SquareKilometers:
                    return UnitKind.Metric;

                case AreaUnit.Acre:
                case AreaUnit.SquareFeet:
                case AreaUnit.SquareInch:
                case AreaUnit.SquareMiles:
                case AreaUnit.SquareUsSurveyFeet:
                case AreaUnit.SquareUsSurveyMiles:
                case AreaUnit.SquareYards:
                    return UnitKind.Imperial;

                default:
                    // ArgumentOutOfRangeException derives from ArgumentException, so one
                    // ArgumentException handler covers this and the conversion methods.
                    throw new ArgumentOutOfRangeException("unit");
            }
        }

        /// <summary>
        /// Converts the value with converted units to a string.
        /// </summary>
        /// <param name="value">The value in the default unit ( m²).</param>
        /// <param name="unit">The unit to convert to.</param>
        /// <param name="precision">The precision.</param>
        /// <returns>The area as a string.</returns>
        public static string ToString(double value, AreaUnit unit, int precision)
        {
            // The value is square meters, and unit only chooses the output. ToString(10000,
            // AreaUnit.Hectare, 2) formats 1 hectare.
            var area = new Area(value);
            return area.ToString(unit, precision);
        }

        /// <summary>
        /// Converts the value with converted units to a string.
        /// </summary>
        /// <param name="value">The value in the default unit (m²).</param>
        /// <param name="unit">The unit to convert to.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbbreviation">if set to <c>true</c> [show abbreviation].</param>
        /// <returns>The area as a string.</returns>
        public static string ToString(double value, AreaUnit unit, int precision, bool showAbbreviation)
        {
            var area = new Area(value);
            return area.ToString(unit, precision, showAbbreviation);
        }

        /// <summary>
        /// Converts the value with converted units to a string.
        /// </summary>
        /// <param name="value">The value in the default unit ( m²).</param>
        /// <param name="unit">The unit to convert to.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbbreviation">if set to <c>true</c> [show abbreviation].</param>
        /// <param name="numberFormat">The number format.</param>
        /// <returns>The area as a string.</returns>
        public static string ToString(double value, AreaUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            var area = new Area(value);
            return area.ToString(unit, precision, showAbbreviation, numberFormat);
        }

        /// <summary>
        /// Converts the value to a unit.
        /// </summary>
        /// <param name="value">The value in the default unit ( m²).</param>
        /// <param name="unit">The unit to convert to.</param>
        /// <returns>The unit value.</returns>
        /// <exception cref="System.ArgumentException">Area unit not specified - unit</exception>
        public static double ToUnit(double value, AreaUnit unit)
        {
            // Infinite input becomes NaN. The check runs before the switch, so NaN or infinity
            // with an unknown unit returns NaN instead of throwing. A finite input can still
            // overflow in the multiplication, for example 1e303 square kilometers times 1000000.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case AreaUnit.Acre:
                    // These are reciprocals of the ToValue factors, rounded, so ToUnit(ToValue(x,
                    // u), u) can differ from x in the last digits. Compare results with == for
                    // tolerance, not exactly.
                    return value * 0.00024710538146717;

                case AreaUnit.SquareFeet:
                    return value * 10.76391041671;

                case AreaUnit.SquareInch:
                    return value * 1550.0031000062;

                case AreaUnit.SquareCentimeter:
                    return value * 10000;

                case AreaUnit.Hectare:
                    return value * 0.0001;

                case AreaUnit.SquareMeter:
                    return value;

                case AreaUnit.SquareMiles:
                    return value * 3.8610215854245E-07;

                case AreaUnit.SquareMillimeter:
                    return value * 1000000;

                case AreaUnit.SquareUsSurveyFeet:
                    return value * 10.76386736111111;

                case AreaUnit.SquareUsSurveyMiles:
                    return value * 3.8610061398874E-07;

                case AreaUnit.SquareKilometers:
                    return value * 0.000001;

                case AreaUnit.SquareYards:
                    return value * 1.19599004630106;

                default:
                    throw new ArgumentException("Area unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the units to the default unit (m²).
        /// </summary>
        /// <param name="value">The value in the unit.</param>
        /// <param name="unit">The unit to convert from.</param>
        /// <returns>The default value.</returns>
        /// <exception cref="System.ArgumentException">Area unit not specified - unit</exception>
        public static double ToValue(double value, AreaUnit unit)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case AreaUnit.Acre:
                    // One acre is exactly 4046.8564224 m².
                    return value * 4046.8564224;

                case AreaUnit.SquareFeet:
                    // 0.3048 m per foot, squared: 0.3048 × 0.3048 = 0.09290304.
                    return value * 0.09290304;

                case AreaUnit.SquareUsSurveyFeet:
                    // The US survey foot is 1200/3937 m. Squaring it gives 0.09290341161327482,
                    // slightly more than the international square foot.
                    return value * 0.09290341161327482;

                case AreaUnit.SquareInch:
                    // 0.0254 m per inch, squared.
                    return value * 0.00064516;

                case AreaUnit.SquareMiles:
                    // 1609.344 m per mile, squared.
                    return value * 2589988.110336;

                case AreaUnit.SquareUsSurveyMiles:
                    return value * 2589998.47130303;

                case AreaUnit.Hectare:
                    return value * 10000;

                case AreaUnit.SquareMeter:
                    return value;

                case AreaUnit.SquareMillimeter:
                    return value * 0.000001;

                case AreaUnit.SquareCentimeter:
                    return value * 0.0001;

                case AreaUnit.SquareKilometers:
                    return value * 1000000;

                case AreaUnit.SquareYards:
                    // 0.9144 m per yard, squared.
                    return value * 0.836127360;

                default:
                    throw new ArgumentException("Area unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the content of a string to a AreaUnit.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns>The converted AreaUnit.</returns>
        public static AreaUnit UnitFromString(string str)
        {
            // Null or empty returns Undefined instead of throwing. A whitespace-only string is
            // trimmed to empty, reaches the default case and throws.
            if (string.IsNullOrEmpty(str))
            {
                return AreaUnit.Undefined;
            }

            // Surrounding whitespace and letter case are ignored. The invariant culture keeps the
            // uppercasing the same under every current culture.
            switch (str.Trim().ToUpperInvariant())
            {
                case "ACRE":
                    return AreaUnit.Acre;

                case "SQUAREFOOT":
                case "SQUAREFEET":
                    return AreaUnit.SquareFeet;

                case "SQUAREINCH":
                    return AreaUnit.SquareInch;

                case "SQUAREMILES":
                    return AreaUnit.SquareMiles;

                case "HECTARE":
                    return AreaUnit.Hectare;

                case "SQUAREMETER":
                case "SQUAREMETRE":
                    return AreaUnit.SquareMeter;

                case "SQUAREMILLIMETER":
                case "SQUAREMILLIMETRE":
                    return AreaUnit.SquareMillimeter;

                case "SQUARECENTIMETER":
                case "SQUARECENTIMETRE":
                    return AreaUnit.SquareCentimeter;

                default:
                    // Any spelling without a case above throws, including square yards, square
                    // kilometers and both US survey units.
                    throw new ArgumentException("Area unit not known", "str");
            }
        }

        /// <summary>
        /// Adds the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Area Add(Area value)
        {
            return this + value;
        }

        /// <summary>
        /// Adds the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Area Add(double value)
        {
            return this + value;
        }

        /// <summary>
        /// Adds the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>The result of the operator.</returns>
        public Area Add(double value, AreaUnit unit)
        {
            // The value is converted first, so Add(1, AreaUnit.Acre) adds 4046.8564224 m², while
            // Add(1) adds 1 m².
            return Add(new Area(value, unit));
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>0 if equals, -1 if smaller, 1 if larger.</returns>
        /// <exception cref="System.ArgumentNullException">other</exception>
        public int CompareTo(Area other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Exact double comparison. It can return nonzero where Equals returns true, and
            // double.CompareTo sorts NaN below every number.
            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>0 if equals, -1 if smaller, 1 if larger.</returns>
        public int CompareTo(double item)
        {
            return Value.CompareTo(item);
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>0 if equals, -1 if smaller, 1 if larger.</returns>
        public int CompareTo(double item, AreaUnit unit)
        {
            // The item is converted from unit to square meters before comparing, unlike
            // CompareTo(double), which takes square meters.
            return CompareTo(new Area(item, unit));
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>0 if equals, -1 if smaller, 1 if larger.</returns>
        public int CompareTo(object value)
        {
            // A non-Area argument throws InvalidCastException. A null argument reaches
            // CompareTo(Area) and throws ArgumentNullException.
            return CompareTo((Area)value);
        }

        /// <summary>
        /// Converts the value to the specified unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>The value measured in the specified unit.</returns>
        public double ConvertTo(AreaUnit unit)
        {
            // Undefined or any unlisted unit throws ArgumentException. ToString falls back to
            // square meters instead.
            switch (unit)
            {
                case AreaUnit.Acre:
                    return Acre;

                case AreaUnit.SquareFeet:
                    return SquareFeet;

                case AreaUnit.SquareInch:
                    return SquareInch;

                case AreaUnit.SquareCentimeter:
                    return SquareCentimeters;

                case AreaUnit.Hectare:
                    return Hectare;

                case AreaUnit.SquareMeter:
                    return Value;

                case AreaUnit.SquareMiles:
                    return SquareMiles;

                case AreaUnit.SquareMillimeter:
                    return SquareMillimeters;

                case AreaUnit.SquareUsSurveyFeet:
                    return SquareUsSurveyFeet;

                case AreaUnit.SquareUsSurveyMiles:
                    return SquareUsSurveyMiles;

                case AreaUnit.SquareKilometers:
                    return SquareKilometers;

                case AreaUnit.SquareYards:
                    return SquareYards;

                default:
                    throw new ArgumentException("Area unit not specified", "unit");
            }
        }

        /// <summary>
        /// Divides by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Distance Divide(Distance value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Area Divide(double value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public double Divide(Area value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>The result of the operator.</returns>
        public double Divide(double value, AreaUnit unit)
        {
            // Converts to square meters first, so Divide(1, AreaUnit.Hectare) on 20000 m² returns
            // 2.
            return Divide(new Area(value, unit));
        }

        /// <summary>
        /// Divides the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>The result of the operator.</returns>
        public Distance Divide(double value, LinearUnit unit)
        {
            return Divide(new Distance(value, unit));
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Area" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">other is null</exception>
        public bool Equals(Area other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Both values are in square meters, so 1 hectare equals 10000 m² no matter which unit
            // each was created with.
            return MathPrecision.AlmostEqual(Value, other.Value);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Area" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is Area other && Equals(other);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Hashes Value, the same square-meter number that Equals compares, so the entry unit
            // does not affect the hash.
            return MathPrecision.GetHashCodeWithError(Value);
        }

        /// <summary>
        /// Determines whether this instance [is larger or equal to] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if this instance [is larger or equal to] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerOrEqualTo(Area value)
        {
            return this >= value;
        }

        /// <summary>
        /// Determines whether this instance [is larger or equal to] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if this instance [is larger or equal to] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerOrEqualTo(double value)
        {
            return this >= value;
        }

        /// <summary>
        /// Determines whether this instance [is larger or equal to] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if this instance [is larger or equal to] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerOrEqualTo(double value, AreaUnit unit)
        {
            return IsLargerOrEqualTo(new Area(value, unit));
        }

        /// <summary>
        /// Determines whether this instance is larger than the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [this instance is larger than] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerThan(Area value)
        {
            return this > value;
        }

        /// <summary>
        /// Determines whether this instance is larger than the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [this instance is larger than] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerThan(double value)
        {
            return this > value;
        }

        /// <summary>
        /// Determines whether this instance is larger than the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if [this instance is larger than] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerThan(double value, AreaUnit unit)
        {
            return IsLargerThan(new Area(value, unit));
        }

        /// <summary>
        /// Determines whether this instance [is smaller or equal to] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if this instance [is smaller or equal to] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerOrEqualTo(Area value)
        {
            return this <= value;
        }

        /// <summary>
        /// Determines whether this instance [is smaller or equal to] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if this instance [is smaller or equal to] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerOrEqualTo(double value)
        {
            return this <= value;
        }

        /// <summary>
        /// Determines whether this instance [is smaller or equal to] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if this instance [is smaller or equal to] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerOrEqualTo(double value, AreaUnit unit)
        {
            return IsSmallerOrEqualTo(new Area(value, unit));
        }

        /// <summary>
        /// Determines whether this instance is smaller than the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [this instance is smaller than] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerThan(Area value)
        {
            return this < value;
        }

        /// <summary>
        /// Determines whether this instance is smaller than the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [this instance is smaller than] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerThan(double value)
        {
            return this < value;
        }

        /// <summary>
        /// Determines whether this instance is smaller than the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if [this instance is smaller than] is the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerThan(double value, AreaUnit unit)
        {
            return IsSmallerThan(new Area(value, unit));
        }

        /// <summary>
        /// Multiplies by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Volume Multiply(Distance value)
        {
            return this * value;
        }

        /// <summary>
        /// Multiplies by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Area Multiply(double value)
        {
            return this * value;
        }

        /// <summary>
        /// Multiplies by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>The result of the operator.</returns>
        public Volume Multiply(double value, LinearUnit unit)
        {
            return Multiply(new Distance(value, unit));
        }

        /// <summary>
        /// Subtracts by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Area Subtract(Area value)
        {
            // A null value throws ArgumentNullException from the comparison operator.
            if (this < value)
            {
                return new Area(double.NaN);
            }

            return this - value;
        }

        /// <summary>
        /// Subtracts by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The result of the operator.</returns>
        public Area Subtract(double value)
        {
            if (this < value)
            {
                return new Area(double.NaN);
            }

            return this - value;
        }

        /// <summary>
        /// Subtracts by the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>The result of the operator.</returns>
        public Area Subtract(double value, AreaUnit unit)
        {
            var limit = new Area(value, unit);

            // Returns null here, not a NaN Area as the other Subtract overloads do, so callers
            // must handle null.
            return this < limit ? null : Subtract(limit);
        }

        /// <summary>
        /// Returns the default string representation.
        /// </summary>
        /// <returns>The default string representation.</returns>
        public override string ToString()
        {
            // Prints in the unit last set by a constructor or unit setter. Areas from Area(double)
            // and from arithmetic print in square meters.
            return ToString(Unit);
        }

        /// <summary>
        /// Returns a string in the specified unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>The string in the specified unit.</returns>
        public string ToString(AreaUnit unit)
        {
            return ToString(unit, 3);
        }

        /// <summary>
        /// Returns a string with the specified unit and precision.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <returns>A string with the specified unit and precision.</returns>
        public string ToString(AreaUnit unit, int precision)
        {
            return ToString(unit, precision, true);
        }

        /// <summary>
        /// Returns a string.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbbreviation">if set to <c>true</c> [show abbreviation].</param>
        /// <returns>A string.</returns>
        public string ToString(AreaUnit unit, int precision, bool showAbbreviation)
        {
            return ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);
        }

        /// <summary>
        /// Returns a string.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbbreviation">if set to <c>true</c> [show abbreviation].</param>
        /// <param name="numberFormat">The number format.</param>
        /// <returns>
        /// A string.
        /// </returns>
        public string ToString(AreaUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            double newValue;
            string abbreviation = null;

            switch (unit)
            {
                case AreaUnit.Acre:
                    newValue = Acre;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_Acre;
                    }

                    break;

                case AreaUnit.SquareFeet:
                    newValue = SquareFeet;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareFeet;
                    }

                    break;

                case AreaUnit.SquareUsSurveyFeet:
                    newValue = SquareUsSurveyFeet;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareUsSurveyFeet;
                    }

                    break;

                case AreaUnit.SquareInch:
                    newValue = SquareInch;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareInch;
                    }

                    break;

                case AreaUnit.SquareMiles:
                    newValue = SquareMiles;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareMiles;
                    }

                    break;

                case AreaUnit.SquareUsSurveyMiles:
                    newValue = SquareUsSurveyMiles;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareUsSurveyMiles;
                    }
                    break;

                case AreaUnit.SquareMillimeter:
                    newValue = SquareMillimeters;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareMillimeter;
                    }

                    break;

                case AreaUnit.SquareCentimeter:
                    newValue = SquareCentimeters;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareCentimeter;
                    }

                    break;

                case AreaUnit.SquareMeter:
                    newValue = Value;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareMeter;
                    }

                    break;

                case AreaUnit.Hectare:
                    newValue = Hectare;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_Hectare;
                    }

                    break;

                case AreaUnit.SquareKilometers:
                    newValue = SquareKilometers;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareKilometers;
                    }

                    break;

                case AreaUnit.SquareYards:
                    newValue = SquareYards;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareYards;
                    }

                    break;

                default:
                    // Unknown units, including Undefined, fall back to square meters here instead
                    // of throwing as ConvertTo does.
                    newValue = Value;
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AreaUnit_SquareMeter;
                    }

                    break;
            }

            // The early return skips the space and the null abbreviation, which would otherwise
            // leave a trailing space.
            if (!showAbbreviation)
            {
                return FastConvert.ToString(newValue, 0, precision, numberFormat);
            }

            return FastConvert.ToString(newValue, 0, precision, numberFormat) + " " + abbreviation;
        }

        /// <summary>
        /// These factors repeat the ones in ToUnit. Changing one place alone makes ConvertTo and
        /// ToUnit disagree.
        /// </summary>
        double ToAcres()
        {
            return Value * 0.00024710538146717;
        }

        double ToHectare()
        {
            return Value * 0.0001;
        }

        double ToSquareCentimeters()
        {
            return Value * 10000;
        }

        double ToSquareFeet()
        {
            return Value * 10.76391041671;
        }

        double ToSquareInches()
        {
            return Value * 1550.0031000062;
        }

        void ToSquareMeters(double value, AreaUnit unit)
        {
            // Unit is assigned before the conversion. If ToValue throws for an unknown unit, the
            // instance keeps the new Unit and the old areaValue.
            Unit = unit;
            areaValue = ToValue(value, unit);
        }

        double ToSquareMiles()
        {
            return Value * 3.8610215854245E-07;
        }

        double ToSquareMillimeters()
        {
            return Value * 1000000;
        }

        double ToSquareUsSurveyFeet()
        {
            return Value * 10.76386736111111;
        }

        double ToSquareUsSurveyMiles()
        {
            return Value * 3.8610061398874E-07;
        }

        double ToSquareKilometers()
        {
            return Value * 0.000001;
        }

        double ToSquareYards()
        {
            return Value * 1.19599004630106;
        }
    }
}
