using System;
using System.Diagnostics;
using Alrinor.Sprout.Math.Properties;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// A distance is a category of values for the parameter linear distance. 
    /// The class Distance manages linear distance values. Numerically, a Distance is a SIUnit in meters
    /// with an instance field to track the actual LinearUnit currently being used.
    /// </summary>
    /// <remarks>It is highly recommended to use Distance to track all linear distances.
    /// By Distance tracking the distance as well as the
    /// unit, it makes it easy to convert it using the distance.ConvertTo() method.</remarks>
    public sealed class Distance : IEquatable<Distance>, IComparable<Distance>
    {
        /// <summary>
        /// Always holds meters, whatever Unit says. NaN stands for an invalid distance, either from
        /// infinite input or from a negative subtraction result.
        /// </summary>
        private double distanceValue;

        /// <summary>
        /// Initializes a new instance of Distance with zero.
        /// </summary>
        public Distance()
        {
            // Unit must be set before Value, because the Value setter converts from the current
            // Unit. With Meter the number is stored unchanged.
            Unit = LinearUnit.Meter;
            Value = 0;
        }

        /// <summary>
        /// Initializes a new instance of Distance with the specified value.
        /// </summary>
        /// <param name="value">linear distance</param>
        public Distance(double value)
        {
            // Same order as the default constructor, so value is taken as meters. An infinite
            // value is stored as NaN.
            Unit = LinearUnit.Meter;
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of Distance with a specified value and unit of measure.
        /// </summary>
        /// <param name="value">linear distance</param>
        /// <param name="unit">unit of measure</param>
        public Distance(double value, LinearUnit unit)
        {
            // An Undefined unit throws ArgumentException from ToValue. The exception is a NaN or
            // infinite value, in which case NaN is stored with that unit.
            ToMeters(value, unit);
        }

        /// <summary>
        /// Initializes a new instance of Distance with a specified value and unit of measure.
        /// </summary>
        /// <param name="value">linear distance</param>
        /// <param name="unit">unit of measure</param>
        public Distance(int value, LinearUnit unit)
        {
            // The int widens to double; the same rules apply as for the double overload.
            ToMeters(value, unit);
        }

        /// <summary>
        /// Gets the value in centimeters.
        /// </summary>
        /// <value>The value in centimeters.</value>
        public double Centimeters
        {
            get { return ToCentimeters(); }
            // Each unit setter also switches Unit to its own unit. After Centimeters = 250, Value
            // reads 2.5 and ToString() formats in centimeters.
            set { ToMeters(value, LinearUnit.Centimeter); }
        }

        /// <summary>
        /// Gets the value in feet.
        /// </summary>
        /// <value>The value in feet.</value>
        public double Feet
        {
            get { return ToFeet(); }
            set { ToMeters(value, LinearUnit.Foot); }
        }

        /// <summary>
        /// Gets the value in inches.
        /// </summary>
        /// <value>The value in inches.</value>
        public double Inches
        {
            get { return ToInches(); }
            set { ToMeters(value, LinearUnit.Inch); }
        }

        /// <summary>
        /// Gets the value in kilometers.
        /// </summary>
        /// <value>The value in kilometers.</value>
        public double Kilometers
        {
            get { return ToKilometers(); }
            set { ToMeters(value, LinearUnit.Kilometer); }
        }

        /// <summary>
        /// Gets the value in us-miles.
        /// </summary>
        /// <value>The value in us-miles.</value>
        public double Miles
        {
            get { return ToMiles(); }
            set { ToMeters(value, LinearUnit.Mile); }
        }

        /// <summary>
        /// Gets the value in millimeters.
        /// </summary>
        /// <value>The value in millimeters.</value>
        public double Millimeters
        {
            get { return ToMillimeters(); }
            set { ToMeters(value, LinearUnit.Millimeter); }
        }

        /// <summary>
        /// Gets or sets the current unit of measure for this distance.
        /// </summary>
        /// <value>The unit.</value>
        public LinearUnit Unit
        {
            get;
            // Changing Unit alone never rescales the stored meters. It only changes how the Value
            // setter reads numbers and how ToString() formats.
            set;
        }

        /// <summary>
        /// Gets the value in us-survey-feet.
        /// </summary>
        /// <value>The value in us-survey-feet.</value>
        public double UsSurveyFeet
        {
            get { return ToUsSurveyFeet(); }
            set { ToMeters(value, LinearUnit.UsSurveyFoot); }
        }

        /// <summary>
        /// Gets the value in us-survey-miles.
        /// </summary>
        /// <value>The value in us-survey-miles.</value>
        public double UsSurveyMiles
        {
            get { return ToUsSurveyMiles(); }
            set { ToMeters(value, LinearUnit.UsSurveyMile); }
        }

        /// <summary>
        /// Gets or sets the linear value of Distance.
        /// </summary>
        /// <value>The value.</value>
        public double Value
        {
            get { return distanceValue; }
            // Value reads back meters, but this setter takes the assigned number in the current
            // Unit and converts it. With Unit set to Foot, assigning 10 stores 3.048, and Value
            // then returns 3.048, not 10.
            set { ToMeters(value, Unit); }
        }

        /// <summary>
        /// Gets the value in yards.
        /// </summary>
        /// <value>The value in yards.</value>
        public double Yards
        {
            get { return ToYards(); }
            set { ToMeters(value, LinearUnit.Yard); }
        }

        /// <summary>
        /// Implements math addition for adding Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="second"> </param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static Distance operator +(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // The result always has Unit Meter, whatever the operands' Units: 1 ft + 1 ft gives
            // 0.6096 m.
            return new Distance(first.Value + second.Value);
        }

        /// <summary>
        /// Implements math addition for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static Distance operator +(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            // value is taken as meters, not in first.Unit.
            return new Distance(first.Value + value);
        }

        /// <summary>
        /// This operator allow you to divide two Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="second"> </param>
        public static double operator /(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // The result is a unitless ratio of the meter values, and both Unit fields are
            // ignored. A zero divisor gives Infinity or NaN here, since no Distance is built.
            return first.Value / second.Value;
        }

        /// <summary>
        /// This operator allow you to divide two Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="value"> </param>
        public static Distance operator /(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            // Dividing by zero gives Infinity, or NaN for 0/0, and the Distance(double)
            // constructor stores both as NaN. So 5 m / 0 yields a Distance of NaN.
            return new Distance(first.Value / value);
        }

        /// <summary>
        /// Implements math equal compare for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static bool operator ==(Distance first, Distance second)
        {
            // These checks use "is null" rather than ==. Every "x == null" test in this class
            // resolves to this overload, because null converts to Distance and not to double.
            // Writing == here would call this operator again until the stack overflows.
            if (first is null && second is null)
            {
                return true;
            }

            if (first is null || second is null)
            {
                return false;
            }

            // Unit is ignored and meter values are compared with the MathPrecision tolerance, so 1
            // ft and 0.3048 m are equal.
            return first.Equals(second);
        }

        /// <summary>
        /// Implements math equal compare for Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="value"> </param>
        /// <returns></returns>
        public static bool operator ==(Distance first, double value)
        {
            // Null never equals a number.
            if (first == null) return false;
            // value is meters, compared with the same tolerance as Equals.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Implements math larger than compare for Distances.
        /// </summary>
        public static bool operator >(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // Any comparison involving NaN is false, so a NaN Distance is neither larger nor
            // smaller than anything.
            return first.Value > second.Value;
        }

        /// <summary>
        /// Implements math larger than compare for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static bool operator >(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            return first.Value > value;
        }

        /// <summary>
        /// Implements math larger or equal to compare for Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="second"> </param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static bool operator >=(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            return first.Value >= second.Value;
        }

        /// <summary>
        /// Implements math larger or equal to compare for Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="value"> </param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static bool operator >=(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            return first.Value >= value;
        }

        /// <summary>
        /// Implements math unequal compare for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static bool operator !=(Distance first, Distance second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Implements unequal compare for Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="value"> </param>
        /// <returns></returns>
        public static bool operator !=(Distance first, double value)
        {
            // Null always differs, which keeps != the negation of ==.
            if (first == null) return true;
            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Implements math smaller than compare for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static bool operator <(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            return first.Value < second.Value;
        }

        /// <summary>
        /// Implements math smaller than compare for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static bool operator <(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            return first.Value < value;
        }

        /// <summary>
        /// Implements math smaller or equal than compare for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static bool operator <=(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            return first.Value <= second.Value;
        }

        /// <summary>
        /// Implements math smaller or equal than compare for Distances.
        /// </summary>
        /// <param name="first"> </param>
        /// <param name="value"> </param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static bool operator <=(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            return first.Value <= value;
        }

        /// <summary>
        /// Implements math multiplication for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static Area operator *(Distance first, Distance second)
        {
            // Both operands are read in meters, so 2 ft by 3 ft passes 0.6096 x 0.9144 =
            // 0.55741824 to Area.
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // multiplying two distances gives an area
            return new Area(first.Value * second.Value);
        }

        /// <summary>
        /// Implements math multiplication for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static Volume operator *(Distance first, Area second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // multiplying a distance by an area gives a volume
            return new Volume(first.Value * second.Value);
        }

        /// <summary>
        /// Implements math multiplication for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static Distance operator *(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            // Scales the meter value; the result's Unit is Meter.
            return new Distance(first.Value * value);
        }

        /// <summary>
        /// Implements math subtraction for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first or second is null</exception>
        public static Distance operator -(Distance first, Distance second)
        {
            if (first == null)
                throw new ArgumentNullException("first");

            if (second == null)
                throw new ArgumentNullException("second");

            // A distance can't be negative
            return (first < second) ? new Distance(double.NaN) : new Distance(first.Value - second.Value);
        }

        /// <summary>
        /// Implements math subtraction for Distances.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If first is null</exception>
        public static Distance operator -(Distance first, double value)
        {
            if (first == null)
                throw new ArgumentNullException("first");

            // A distance can't be negative
            return (first.Value < value) ? new Distance(double.NaN) : new Distance(first.Value - value);
        }

        /// <summary>
        /// Gets the UnitKind based on the Linear unit selected.
        /// </summary>
        /// <returns></returns>
        public static UnitKind GetUnitKind(LinearUnit unit)
        {
            switch (unit)
            {
                case LinearUnit.Undefined:
                    return UnitKind.Undefined;
                // US survey units are grouped with Imperial.
                case LinearUnit.Inch:
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    return UnitKind.Imperial;
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Kilometer:
                    return UnitKind.Metric;
                default:
                    // Values outside the enum's named members throw ArgumentOutOfRangeException;
                    // Undefined is mapped rather than rejected.
                    throw new ArgumentOutOfRangeException("unit");
            }
        }
        /// <summary>
        /// value is meters and is formatted in unit. With Foot and precision 2, a value of 1
        /// formats as about 3.28 plus the foot abbreviation.
        /// </summary>
        public static string ToString(double value, LinearUnit unit, int precision)
        {
            var distance = new Distance(value);
            return distance.ToString(unit, precision);
        }

        public static string ToString(double value, LinearUnit unit, int precision, bool showAbreviation)
        {
            var distance = new Distance(value);
            return distance.ToString(unit, precision, showAbreviation);
        }

        public static string ToString(double value, LinearUnit unit, int precision, bool showAbreviation, MathNumberFormat numberFormat)
        {
            var distance = new Distance(value);
            return distance.ToString(unit, precision, showAbreviation, numberFormat);
        }

        /// <summary>
        /// Converts distance value in SI units (meters) to the given unit value.
        /// </summary>
        public static double ToUnit(double value, LinearUnit unit)
        {
            // An infinite number is considered invalid.  
            if (double.IsNaN(value) || double.IsInfinity(value))
                return double.NaN;

            // NaN and infinite input return NaN before the unit is checked, so an Undefined unit
            // throws only for finite values. These factors are rounded reciprocals of those in
            // ToValue, so a round trip can differ in the last digits: 0.3048 m gives about
            // 0.999999999999993 ft. They must also match the private To* helpers.
            switch (unit)
            {
                case LinearUnit.Centimeter:
                    return value * 100.0;
                case LinearUnit.Foot:
                    return value * 3.2808398950131;
                case LinearUnit.Inch:
                    return value * 39.37007874015748;
                case LinearUnit.Kilometer:
                    return value * 0.001;
                case LinearUnit.Meter:
                    return value;
                case LinearUnit.Mile:
                    return value * 0.00062137119223733;
                case LinearUnit.Millimeter:
                    return value * 1000.0;
                case LinearUnit.UsSurveyFoot:
                    // 3.2808333333333333 is 3937/1200, the survey feet per meter.
                    return value * 3.2808333333333333;
                case LinearUnit.UsSurveyMile:
                    return value * 0.00062136994937697;
                case LinearUnit.Yard:
                    return value * 1.0936132983377;
                default:
                    throw new ArgumentException("Linear unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts distance value in the given unit to SI units (meters).
        /// </summary>
        public static double ToValue(double value, LinearUnit unit)
        {
            // An infinite number is considered invalid.  
            if (double.IsNaN(value) || double.IsInfinity(value))
                return double.NaN;

            // NaN and infinite input return NaN before the unit is checked, as in ToUnit.
            switch (unit)
            {
                case LinearUnit.Micrometer:
                    return value * 0.000001;
                case LinearUnit.Decimeter:
                    return value * 0.1;
                case LinearUnit.Inch:
                    return value * 0.0254;
                case LinearUnit.Foot:
                    return value * 0.3048;
                case LinearUnit.UsSurveyFoot:
                    // 0.3048006096012192 is 1200/3937 m.
                    return value * 0.3048006096012192;
                case LinearUnit.Yard:
                    return value * 0.9144;
                case LinearUnit.Mile:
                    // 1609.344 is exactly 5280 x 0.3048.
                    return value * 1609.344;
                case LinearUnit.UsSurveyMile:
                    // 5280 survey feet come to 1609.3472186944... m; this factor is that figure
                    // rounded to six decimals.
                    return value * 1609.347219;
                case LinearUnit.Millimeter:
                    return value * 0.001;
                case LinearUnit.Centimeter:
                    return value * 0.01;
                case LinearUnit.Meter:
                    return value;
                case LinearUnit.Kilometer:
                    return value * 1000.0;
                default:
                    throw new ArgumentException("Linear unit not specified", "unit");
            }
        }

        public static LinearUnit UnitFromString(string str)
        {
            // Null or empty returns Undefined. Whitespace-only input is trimmed to empty, falls to
            // the default branch and throws ArgumentException.
            if (string.IsNullOrEmpty(str))
                return LinearUnit.Undefined;

            var unit = LinearUnit.Undefined;
            // Trimming and upper-casing with the invariant culture make matching case-insensitive,
            // so " ft " matches FT. Only the names listed are accepted. Other plurals, yards and
            // survey miles throw, and the survey foot must be written as one word.
            var unitString = str.Trim().ToUpperInvariant();

            switch (unitString)
            {
                case "MILLIMETER":
                case "MILLIMETRE":
                case "MM":
                    unit = LinearUnit.Millimeter;
                    break;
                case "CENTIMETER":
                case "CENTIMETRE":
                case "CM":
                    unit = LinearUnit.Centimeter;
                    break;
                case "METER":
                case "METRE":
                case "M":
                    unit = LinearUnit.Meter;
                    break;
                case "KILOMETER":
                case "KILOMETRE":
                case "KM":
                    unit = LinearUnit.Kilometer;
                    break;
                case "FOOT":
                case "FEET":
                case "FT":
                    unit = LinearUnit.Foot;
                    break;
                case "USSURVEYFOOT":
                    unit = LinearUnit.UsSurveyFoot;
                    break;
                case "INCH":
                case "IN":
                    unit = LinearUnit.Inch;
                    break;
                case "MILE":
                case "MI":
                    unit = LinearUnit.Mile;
                    break;
                default:
                    throw new ArgumentException("Linear unit not known", "str");
            }

            return unit;
        }

        /// <summary>
        /// Implements math addition for <see cref="Distance"/> adding.
        /// The result is expressed in meters.
        /// </summary>
        /// <seealso cref="Distance.op_Addition"/>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">if value is null.</exception>
        public Distance Add(Distance value)
        {
            // A null value throws ArgumentNullException from operator +.
            return this + value;
        }

        /// <summary>
        /// Implements math addition for <see cref="Distance"/> adding.
        /// The result is expressed in meters.
        /// </summary>
        /// <seealso cref="Distance.op_Addition"/>
        /// <param name="value"></param>
        /// <returns></returns>
        public Distance Add(double value)
        {
            return this + value;
        }

        /// <summary>
        /// Implements math addition for <see cref="Distance"/> adding between this instance
        /// and a <paramref name="value"/> of <paramref name="unit"/> measure.
        /// The result is expressed in meters.
        /// </summary>
        /// <seealso cref="Distance.op_Addition"/>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public Distance Add(double value, LinearUnit unit)
        {
            // value is converted from unit to meters first; the result's Unit is Meter.
            return Add(new Distance(value, unit));
        }

        /// <summary>
        /// Perform comparisons on Distances.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">if other is null</exception>
        public int CompareTo(Distance other)
        {
            // other == null resolves to operator ==, which handles null without calling back here.
            if (other == null)
                throw new ArgumentNullException("other");
            // Compares meter values exactly, not with the tolerance Equals uses, so two Distances
            // can be equal yet compare as nonzero. double.CompareTo orders NaN before every number
            // and treats two NaNs as equal, so NaN results still sort.
            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Perform comparisons on Distances.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int CompareTo(double item)
        {
            // item is meters.
            return Value.CompareTo(item);
        }

        /// <summary>
        /// Perform comparisons on Distances.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        /// <seealso cref="Distance.CompareTo(Distance)"/>
        public int CompareTo(double item, LinearUnit unit)
        {
            return CompareTo(new Distance(item, unit));
        }

        /// <summary>
        /// Compares this Distance to other object.
        /// </summary>
        /// <param name="value">Object to be compared</param>
        public int CompareTo(object value)
        {
            // A non-Distance argument throws InvalidCastException. Null reaches
            // CompareTo(Distance) and throws ArgumentNullException.
            return CompareTo((Distance)value);
        }

        /// <summary>
        /// Converts this Distance to another Unit.
        /// </summary>
        /// <param name="unit"> </param>
        /// <returns> The converted value expressed as type double. </returns>
        public double ConvertTo(LinearUnit unit)
        {
            // Reads through the unit properties, so the result comes from the private To* helpers,
            // and Unit is not changed. Undefined throws here, unlike ToString, which falls back to
            // meters.
            switch (unit)
            {
                case LinearUnit.Centimeter:
                    return Centimeters;
                case LinearUnit.Foot:
                    return Feet;
                case LinearUnit.Inch:
                    return Inches;
                case LinearUnit.Kilometer:
                    return Kilometers;
                case LinearUnit.Meter:
                    return Value;
                case LinearUnit.Mile:
                    return Miles;
                case LinearUnit.Millimeter:
                    return Millimeters;
                case LinearUnit.UsSurveyFoot:
                    return UsSurveyFeet;
                case LinearUnit.UsSurveyMile:
                    return UsSurveyMiles;
                case LinearUnit.Yard:
                    return Yards;
                default:
                    throw new ArgumentException("Linear unit not specified", "unit");
            }
        }

        /// <summary>
        /// <para>Divides the <see cref="Distance"/> by another <see cref="Distance"/>.</para>
        /// <para>
        /// If the <see cref="Distance.Value"/> is NaN,
        /// it returns Double.NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Divide(Distance value)
        {
            return this / value;
        }

        /// <summary>
        /// <para>Divides the <see cref="Distance"/> by a number.</para>
        /// <para>
        /// If the <see cref="Distance.Value"/> is NaN,
        /// it returns Double.NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Distance Divide(double value)
        {
            return this / value;
        }

        /// <summary>
        /// <para>Divides the <see cref="Distance"/> by a value of the given unit.</para>
        /// <para>
        /// If the <see cref="Distance.Value"/> is NaN,
        /// it returns Double.NaN.
        /// </para>
        /// </summary>
        /// <seealso cref="Distance.Divide(double)"/>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        public double Divide(double value, LinearUnit unit)
        {
            return Divide(new Distance(value, unit));
        }

        /// <summary>
        /// Determines whether this Distance is equal to another.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>True if both Distances are equal</returns>
        public bool Equals(Distance other)
        {
            // Operator == and Equals(object) never pass null here, so this throw affects only
            // direct calls.
            if (other == null)
                throw new ArgumentNullException("other");
            return MathPrecision.AlmostEqual(Value, other.Value);
        }

        /// <summary>
        /// Determines whether another Distance is equal to this.
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>True if both object are Distances and are equal</returns>
        public override bool Equals(object obj)
        {
            return obj is Distance other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the meter value only, matching Equals, which ignores Unit.
            return MathPrecision.GetHashCodeWithError(Value);
        }

        /// <summary>
        /// Returns true if the current instance is larger than or equal to the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsLargerOrEqualTo(Distance value)
        {
            return this >= value;
        }

        /// <summary>
        /// Returns true if the current instance is larger than or equal to the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsLargerOrEqualTo(double value)
        {
            // value is meters.
            return this >= value;
        }

        /// <summary>
        /// Returns true if the current instance is larger than or equal to the specified <paramref name="value"/>
        /// and <paramref name="unit"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool IsLargerOrEqualTo(double value, LinearUnit unit)
        {
            return IsLargerOrEqualTo(new Distance(value, unit));
        }

        /// <summary>
        /// Returns true if the current instance is larger than the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsLargerThan(Distance value)
        {
            return this > value;
        }

        /// <summary>
        /// Returns true if the current instance is larger than the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsLargerThan(double value)
        {
            return this > value;
        }

        /// <summary>
        /// Returns true if the current instance is larger than the specified <paramref name="value"/>
        /// and <paramref name="unit"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool IsLargerThan(double value, LinearUnit unit)
        {
            return IsLargerThan(new Distance(value, unit));
        }

        /// <summary>
        /// Returns true if the current instance is smaller than or equal to the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsSmallerOrEqualTo(Distance value)
        {
            return this <= value;
        }

        /// <summary>
        /// Returns true if the current instance is smaller than or equal to the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsSmallerOrEqualTo(double value)
        {
            return this <= value;
        }

        /// <summary>
        /// Returns true if the current instance is smaller than or equal to the specified <paramref name="value"/>
        /// and <paramref name="unit"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool IsSmallerOrEqualTo(double value, LinearUnit unit)
        {
            return IsSmallerOrEqualTo(new Distance(value, unit));
        }

        /// <summary>
        /// Returns true if the current instance is smaller than the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsSmallerThan(Distance value)
        {
            return this < value;
        }

        /// <summary>
        /// Returns true if the current instance is smaller than the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsSmallerThan(double value)
        {
            return this < value;
        }

        /// <summary>
        /// Returns true if the current instance is smaller than the specified <paramref name="value"/>
        /// and <paramref name="unit"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool IsSmallerThan(double value, LinearUnit unit)
        {
            return IsSmallerThan(new Distance(value, unit));
        }

        /// <summary>
        /// <para>Multiplies the <see cref="Distance"/> by another <see cref="Distance"/>, giving an <see cref="Area"/>.</para>
        /// <para>
        /// If the <see cref="Distance.Value"/> is NaN,
        /// the result is NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If value is null.</exception>
        public Area Multiply(Distance value)
        {
            return this * value;
        }

        /// <summary>
        /// <para>
        /// Multiplies the <see cref="Distance"/> by a number.
        /// </para>
        /// <para>
        /// If the <see cref="Distance.Value"/> is NaN,
        /// it returns Double.NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        public Distance Multiply(double value)
        {
            return this * value;
        }

        /// <summary>
        /// <para>
        /// Multiplies the <see cref="Distance"/> by a value of the given unit, giving an <see cref="Area"/>.
        /// </para>
        /// <para>
        /// If the <see cref="Distance.Value"/> is NaN,
        /// the result is NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        public Area Multiply(double value, LinearUnit unit)
        {
            // value is converted to meters before multiplying, so a 2 m Distance times 3 ft passes
            // 2 x 0.9144 = 1.8288 to Area.
            return Multiply(new Distance(value, unit));
        }

        /// <summary>
        /// <para>
        /// Subtracts a given <paramref name="value"/> from the current one.
        /// </para>
        /// <para>
        /// If the result would be negative,
        /// it returns a Distance of Double.NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Distance Subtract(Distance value)
        {
            // This check repeats the one in operator -. A null value throws ArgumentNullException
            // from operator <.
            return (this < value) ? new Distance(double.NaN) : this - value;
        }

        /// <summary>
        /// <para>
        /// Subtracts a given <paramref name="value"/> from the current one.
        /// </para>
        /// <para>
        /// If the result would be negative,
        /// it returns a Distance of Double.NaN.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Distance Subtract(double value)
        {
            // value is meters.
            return (this < value) ? new Distance(double.NaN) : this - value;
        }

        /// <summary>
        /// <para>
        /// Subtracts a given <paramref name="value"/> formatted by <paramref name="unit"/> from the current one.
        /// </para>
        /// <para>
        /// If the result would be negative,
        /// it returns null.
        /// </para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public Distance Subtract(double value, LinearUnit unit)
        {
            var distance = new Distance(value, unit);
            // Unlike the other overloads, this returns null rather than a NaN Distance when the
            // result would be negative, so callers must test for null.
            return (this < distance) ? null : Subtract(distance);
        }

        /// <summary>
        /// Converts distance to a readable string representation .
        /// </summary>
        [DebuggerStepThrough]
        public override string ToString()
        {
            // Formats in the current Unit with precision 3.
            return ToString(Unit);
        }

        /// <summary>
        /// Converts distance to a specified unit string representation.
        /// </summary>
        [DebuggerStepThrough]
        public string ToString(LinearUnit unit)
        {
            return ToString(unit, 3);
        }

        /// <summary>
        /// Converts distance to a specified unit string representation with a certain precision.
        /// </summary>
        [DebuggerStepThrough]
        public string ToString(LinearUnit unit, int precision)
        {
            return ToString(unit, precision, true);
        }

        /// <summary>
        /// Converts distance to a specified unit string representation with a certain precision.
        /// </summary>
        [DebuggerStepThrough]
        public string ToString(LinearUnit unit, int precision, bool showAbbreviation)
        {
            return ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);
        }

        [DebuggerStepThrough]
        public string ToString(LinearUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            // Each branch converts the stored meters at format time; this instance's Unit is not
            // consulted.
            double valueInUnit;
            string unitAbbreviation = null;
            switch (unit)
            {
                case LinearUnit.Inch:
                    valueInUnit = Inches;
                    if (showAbbreviation)
                        unitAbbreviation = Resources.Abbreviation_LinearUnit_Inch;
                    break;
                case LinearUnit.Foot:
                    valueInUnit = Feet;
                    if (showAbbreviation) unitAbbreviation = Resources.Abbreviation_LinearUnit_Foot;
                    break;
                case LinearUnit.UsSurveyFoot:
                    valueInUnit = UsSurveyFeet;
                    if (showAbbreviation)
                        unitAbbreviation = Resources.Abbreviation_LinearUnit_UsSurveyFoot;
                    break;
                case LinearUnit.Yard:
                    valueInUnit = Yards;
                    if (showAbbreviation) unitAbbreviation = Resources.Abbreviation_LinearUnit_Yard;
                    break;
                case LinearUnit.Mile:
                    valueInUnit = Miles;
                    if (showAbbreviation) unitAbbreviation = Resources.Abbreviation_LinearUnit_Mile;
                    break;
                case LinearUnit.UsSurveyMile:
                    valueInUnit = UsSurveyMiles;
                    if (showAbbreviation)
                        unitAbbreviation = Resources.Abbreviation_LinearUnit_UsSurveyMile;
                    break;
                case LinearUnit.Millimeter:
                    valueInUnit = Millimeters;
                    if (showAbbreviation)
                        unitAbbreviation = Resources.Abbreviation_LinearUnit_Millimeter;
                    break;
                case LinearUnit.Centimeter:
                    valueInUnit = Centimeters;
                    if (showAbbreviation)
                        unitAbbreviation = Resources.Abbreviation_LinearUnit_Centimeter;
                    break;
                case LinearUnit.Meter:
                    valueInUnit = Value;
                    if (showAbbreviation) unitAbbreviation = Resources.Abbreviation_LinearUnit_Meter;
                    break;
                case LinearUnit.Kilometer:
                    valueInUnit = Kilometers;
                    if (showAbbreviation)
                        unitAbbreviation = Resources.Abbreviation_LinearUnit_Kilometer;
                    break;
                default:
                    // Undefined and any other unit fall back to meters with the meter abbreviation
                    // instead of throwing.
                    valueInUnit = Value;
                    if (showAbbreviation) unitAbbreviation = Resources.Abbreviation_LinearUnit_Meter;
                    break;
            }

            // Without the abbreviation, no trailing space is appended.
            if (!showAbbreviation) return FastConvert.ToString(valueInUnit, 0, precision, numberFormat);
            return FastConvert.ToString(valueInUnit, 0, precision, numberFormat) + " " + unitAbbreviation;
        }

        /// <summary>
        /// Convert to centimeters unit.
        /// </summary>
        /// <returns>The convert to centimeters unit.</returns>
        private double ToCentimeters()
        {
            // These factors repeat those in ToUnit. The properties, ConvertTo and ToString use
            // these helpers, while the static ToUnit uses its own switch, so a change must be made
            // in both places.
            return Value * 100.0;
        }

        /// <summary>
        /// Convert to feet unit.
        /// </summary>
        /// <returns>The convert to feet unit.</returns>
        private double ToFeet()
        {
            return Value * 3.2808398950131;
        }

        /// <summary>
        /// Convert to inches unit.
        /// </summary>
        /// <returns>The convert to inches unit.</returns>
        private double ToInches()
        {
            return Value * 39.37007874015748;
        }

        /// <summary>
        /// Convert to kilometers unit.
        /// </summary>
        /// <returns>The convert to kilometers unit.</returns>
        private double ToKilometers()
        {
            return Value * 0.001;
        }

        /// <summary>
        /// <para>Set the Unit of this distance. </para>
        /// <para>Set the Value of Distance in meters.</para>
        /// </summary>
        /// <param name="value">Value to be converted into metric system</param>
        /// <param name="unit"></param>
        private void ToMeters(double value, LinearUnit unit)
        {
            Unit = unit;
            // ToValue turns NaN and both infinities into NaN, so an overflowing result, for
            // example from operator +, is stored as NaN rather than Infinity. Unit is assigned
            // first. If ToValue throws for a unit outside its switch, Unit already holds that unit
            // while the stored meters keep their old value.
            distanceValue = ToValue(value, unit);
        }

        /// <summary>
        /// Convert to us-miles unit.
        /// </summary>
        /// <returns>The convert to us-miles unit.</returns>
        private double ToMiles()
        {
            // 0.00062137119223733 is the reciprocal of the 1609.344 used for Mile in ToValue.
            return Value * 0.00062137119223733;
        }

        /// <summary>
        /// Convert to millimeters unit.
        /// </summary>
        /// <returns>The convert to millimeters unit.</returns>
        private double ToMillimeters()
        {
            return Value * 1000.0;
        }

        /// <summary>
        /// Convert to us-survey-feet unit.
        /// </summary>
        /// <returns>The convert to us-survey-feet unit.</returns>
        private double ToUsSurveyFeet()
        {
            return Value * 3.2808333333333333;
        }

        /// <summary>
        /// Convert to us-survey-miles unit.
        /// </summary>
        /// <returns>The convert to us-survey-miles unit.</returns>
        private double ToUsSurveyMiles()
        {
            return Value * 0.00062136994937697;
        }

        /// <summary>
        /// Convert to yards unit.
        /// </summary>
        /// <returns>The convert to yards unit.</returns>
        private double ToYards()
        {
            return Value * 1.0936132983377;
        }
    }
}
