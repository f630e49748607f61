/*
 * Represents a slope as one stored rise-over-run ratio and converts it to and from run-over-rise,
 * elevation angle in radians, and the percentage, permil and unitless forms. The percentage,
 * permil and unitless forms share the ratio itself without scaling. Every constructor and setter
 * passes its input and a unit through ToValue into slopeValue. The conversion getters pass the
 * stored ratio back out through ToUnit. The Unit property only tags the form an instance was last
 * set in: arithmetic, comparison, equality and hashing all work on the stored ratio and ignore it,
 * while ToString turns the ratio into text for a chosen unit.
 */
using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Arithmetic operators always build their result with the one-argument constructor, so a
    /// result is tagged Percentage and never keeps an operand's Unit.
    /// </summary>
    public sealed class Slope : IEquatable<Slope>, IComparable<Slope>
    {
        public Slope()
        {
            Unit = SlopeUnit.Percentage;
            Value = 0.0;
        }

        /// <summary>
        /// The number is taken as a ratio: Percentage input is not scaled, so 0.05 means a 5 %
        /// slope, and ToString with SlopeUnit.Percentage later multiplies by 100.
        /// </summary>
        public Slope(double value)
        {
            Unit = SlopeUnit.Percentage;
            Value = value;
        }

        /// <summary>
        /// Converts value from unit into the stored ratio and keeps unit as the tag; for example 2
        /// in RunOverRise stores 0.5, and π/4 in ElevationAngle stores tan(π/4), about 1.
        /// </summary>
        public Slope(double value, SlopeUnit unit)
        {
            ToSlopePercent(value, unit);
        }

        /// <summary>
        /// Changing Unit alone never rescales the stored ratio; it only changes how the Value
        /// setter reads its next input and which form ToString() prints.
        /// </summary>
        public SlopeUnit Unit { get; set; }

        /// <summary>
        /// The getter returns the stored ratio, but the setter reads its input in the current Unit:
        /// with Unit set to RunOverRise, assigning 4 stores 0.25, and reading Value then returns
        /// 0.25.
        /// </summary>
        public double Value
        {
            get { return slopeValue; }
            set { ToSlopePercent(value, Unit); }
        }

        /// <summary>
        /// Each of these unit setters also switches Unit to the form it writes, because
        /// ToSlopePercent assigns the unit before converting.
        /// </summary>
        public double SlopeRatioRiseOverRun
        {
            get { return ToSlopeRatioRiseOverRun(); }
            set { ToSlopePercent(value, SlopeUnit.RiseOverRun); }
        }

        /// <summary>
        /// Reads as 1 / ratio, so a ratio of 0.25 gives 4 and a zero ratio gives positive infinity;
        /// setting 0 likewise stores an infinite ratio.
        /// </summary>
        public double SlopeRatioRunOverRise
        {
            get { return ToSlopeRatioRunOverRise(); }
            set { ToSlopePercent(value, SlopeUnit.RunOverRise); }
        }

        /// <summary>
        /// Measured in radians: the getter is the arctangent of the ratio, and the setter first
        /// folds the angle into -π/2..π/2 and then takes its tangent.
        /// </summary>
        public double SlopeAngle
        {
            get { return ToSlopeAngle(); }
            set { ToSlopePercent(value, SlopeUnit.ElevationAngle); }
        }

        /// <summary>
        /// The single piece of state behind every unit: a rise-over-run ratio, which may also hold
        /// NaN or ±infinity coming out of the conversions.
        /// </summary>
        private double slopeValue;

        /// <summary>
        /// Stores the ratio produced by ToValue, not a value scaled by 100; Unit is assigned first
        /// so the tag matches the unit the input was read in.
        /// </summary>
        private void ToSlopePercent(double value, SlopeUnit unit)
        {
            Unit = unit;
            slopeValue = ToValue(value, unit);
        }

        private double ToSlopeRatioRiseOverRun()
        {
            return ToUnit(Value, SlopeUnit.RiseOverRun);
        }

        private double ToSlopeRatioRunOverRise()
        {
            return ToUnit(Value, SlopeUnit.RunOverRise);
        }

        private double ToSlopeAngle()
        {
            return ToUnit(Value, SlopeUnit.ElevationAngle);
        }

        #region IEquatable<Slope> Members

        /// <summary>
        /// Uses double.CompareTo, which orders NaN below every number and equal to another NaN, so
        /// sorting does not fail on NaN slopes; the &lt; and &gt; operators instead return false
        /// for NaN.
        /// </summary>
        public int CompareTo(Slope other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Throws on null, whereas Equals(object) returns false for null. The null test goes
        /// through operator ==(Slope, Slope), and the ratios are matched with
        /// MathPrecision.AlmostEqual instead of exact equality.
        /// </summary>
        public bool Equals(Slope other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            return MathPrecision.AlmostEqual(Value, other.Value);
        }

        #endregion

        #region " Add & Subtract & Divide & Multiply "

        /// <summary>
        /// The double is read as a ratio, not in the instance's Unit.
        /// </summary>
        public int CompareTo(double slope)
        {
            return Value.CompareTo(slope);
        }

        /// <summary>
        /// The value is converted from unit to a ratio first, so CompareTo(2,
        /// SlopeUnit.RunOverRise) compares against ratio 0.5.
        /// </summary>
        public int CompareTo(double value, SlopeUnit unit)
        {
            return CompareTo(new Slope(value, unit));
        }

        /// <summary>
        /// A non-Slope argument fails the cast with InvalidCastException; null passes the cast and
        /// then hits the ArgumentNullException in CompareTo(Slope).
        /// </summary>
        public int CompareTo(object value)
        {
            return CompareTo((Slope)value);
        }

        /// <summary>
        /// Percentage, Permil and Unitless return the raw ratio, the same as RiseOverRun. Any unit other than the six
        /// listed throws.
        /// </summary>
        public double ConvertTo(SlopeUnit unit)
        {
            switch (unit)
            {
                case SlopeUnit.ElevationAngle:
                    // Returned in radians, as produced by the arctangent.
                    return SlopeAngle;
                case SlopeUnit.RunOverRise:
                    return SlopeRatioRunOverRise;
                case SlopeUnit.RiseOverRun:
                    return SlopeRatioRiseOverRun;
                case SlopeUnit.Percentage:
                case SlopeUnit.Permil:
                case SlopeUnit.Unitless:
                    return slopeValue;
                default:
                    throw new ArgumentException("Slope unit not specified", "unit");
            }
        }

        /// <summary>
        /// Division by zero follows double rules: a nonzero ratio becomes ±infinity and a zero
        /// ratio becomes NaN, wrapped in a new Percentage-tagged instance.
        /// </summary>
        public Slope Divide(double value)
        {
            return this / value;
        }

        public override bool Equals(object obj)
        {
            // The pattern test is false for null and for other types, so this overload returns
            // false where Equals(Slope) would throw.
            return obj is Slope other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the same stored ratio that Equals compares.
            return MathPrecision.GetHashCodeWithError(Value);
        }

        public Slope Multiply(double value)
        {
            return this * value;
        }

        public static string ToString(double value, SlopeUnit unit, int precision)
        {
            return ToString(value, unit, precision, true);
        }

        public static string ToString(
            double value, SlopeUnit unit, int precision, bool showAbbreviation)
        {
            // Defaults the angular unit to Grads, which only affects ElevationAngle output.
            return ToString(value, unit, precision, AngularUnit.Grads, showAbbreviation);
        }

        public static string ToString(
            double value, SlopeUnit unit, int precision, AngularUnit angularUnit, bool showAbbreviation)
        {
            // Builds new Slope(value), so value is always read as a ratio and unit only chooses
            // the output form: ToString(0.05, SlopeUnit.Percentage, 1) formats 5 followed by the
            // percentage abbreviation.
            return new Slope(value).ToString(unit, precision, angularUnit, showAbbreviation);
        }

        public static string ToString(double value, SlopeUnit unit, int precision,
            AngularUnit angularUnit, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            return new Slope(value).ToString(unit, precision, angularUnit, showAbbreviation, numberFormat);
        }

        public Slope Add(Slope value)
        {
            return this + value;
        }

        public Slope Add(double value)
        {
            return this + value;
        }

        /// <summary>
        /// Converts the operand from unit to a ratio before adding ratios, so adding π/4 in
        /// ElevationAngle adds about 1 to the ratio rather than 45 degrees to an angle.
        /// </summary>
        public Slope Add(double value, SlopeUnit unit)
        {
            return Add(new Slope(value, unit));
        }

        public Slope Subtract(Slope value)
        {
            return this - value;
        }

        public Slope Subtract(double value)
        {
            return this - value;
        }

        /// <summary>
        /// The operand is converted in the same way as in Add(double, SlopeUnit), then subtracted
        /// as a ratio.
        /// </summary>
        public Slope Subtract(double value, SlopeUnit unit)
        {
            return Subtract(new Slope(value, unit));
        }

        public static Slope operator +(Slope first, Slope second)
        {
            // This null test resolves to operator ==(Slope, Slope), because null cannot convert to
            // double; that overload handles null operands without recursing.
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // A plain sum of ratios; the result is tagged Percentage whatever units the operands
            // carry.
            return new Slope(first.Value + second.Value);
        }

        public static Slope operator +(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return new Slope(first.Value + value);
        }

        public static Slope operator /(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return new Slope(first.Value / value);
        }

        public static bool operator ==(Slope first, Slope second)
        {
            // The casts to System.Object force reference tests; writing first == null here would
            // call this same operator and recurse without end.
            if ((System.Object)first == null && (System.Object)second == null)
            {
                return true;
            }

            if ((System.Object)first == null || (System.Object)second == null)
            {
                return false;
            }

            // Both sides are non-null, so == defers to Equals(Slope) and gives the same answer.
            return first.Equals(second);
        }

        public static bool operator ==(Slope first, double value)
        {
            if ((System.Object)first == null)
            {
                return false;
            }

            // Compares the stored ratio with a raw double, whatever Unit the instance carries.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        public static bool operator >(Slope first, Slope second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Plain double comparison: if either ratio is NaN, this and the other ordering
            // operators return false.
            return first.Value > second.Value;
        }

        public static bool operator >(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value > value;
        }

        public static bool operator >=(Slope first, Slope second)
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

        public static bool operator >=(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        public static bool operator !=(Slope first, Slope second)
        {
            // Defers to ==, so two null references compare as equal and != returns false for them.
            return !(first == second);
        }

        public static bool operator !=(Slope first, double value)
        {
            if ((System.Object)first == null)
            {
                // A null slope counts as unequal to any number.
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        public static bool operator <(Slope first, Slope second)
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

        public static bool operator <(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value < value;
        }

        public static bool operator <=(Slope first, Slope second)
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

        public static bool operator <=(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value <= value;
        }

        public static Slope operator *(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // Scales the ratio, not the angle: doubling a 45-degree slope gives ratio 2, about
            // 63.4 degrees, not 90.
            return new Slope(first.Value * value);
        }

        public static Slope operator -(Slope first, Slope second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return new Slope(first.Value - second.Value);
        }

        public static Slope operator -(Slope first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return new Slope(first.Value - value);
        }

        #endregion

        #region " Boolean functions "

        /// <summary>
        /// A null argument reaches operator &gt; and throws ArgumentNullException for second; the
        /// other Slope overloads below behave the same way through their operators.
        /// </summary>
        public bool IsLargerThan(Slope value)
        {
            return this > value;
        }

        public bool IsLargerThan(double value)
        {
            return this > value;
        }

        /// <summary>
        /// Each (value, unit) overload here first turns the value into a ratio through a new Slope
        /// and then compares the ratios.
        /// </summary>
        public bool IsLargerThan(double value, SlopeUnit unit)
        {
            return IsLargerThan(new Slope(value, unit));
        }

        public bool IsLargerOrEqualTo(Slope value)
        {
            return this >= value;
        }

        public bool IsLargerOrEqualTo(double value)
        {
            return this >= value;
        }

        public bool IsLargerOrEqualTo(double value, SlopeUnit unit)
        {
            return IsLargerOrEqualTo(new Slope(value, unit));
        }

        public bool IsSmallerThan(Slope value)
        {
            return this < value;
        }

        public bool IsSmallerThan(double value)
        {
            return this < value;
        }

        public bool IsSmallerThan(double value, SlopeUnit unit)
        {
            return IsSmallerThan(new Slope(value, unit));
        }

        public bool IsSmallerOrEqualTo(Slope value)
        {
            return this <= value;
        }

        public bool IsSmallerOrEqualTo(double value)
        {
            return this <= value;
        }

        public bool IsSmallerOrEqualTo(double value, SlopeUnit unit)
        {
            return IsSmallerOrEqualTo(new Slope(value, unit));
        }

        #endregion

        #region " Conversion methods "

        /// <summary>
        /// Maps a number in unit onto the stored ratio. ToUnit reverses it, except that angles are
        /// folded first, so an angle of 2 radians comes back from ToUnit as about -1.14.
        /// </summary>
        public static double ToValue(double value, SlopeUnit unit)
        {
            // NaN is returned before the unit is checked, so even an unsupported unit does not
            // throw for NaN input.
            if (double.IsNaN(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case SlopeUnit.Percentage:
                case SlopeUnit.Permil:
                case SlopeUnit.Unitless:
                    return value;
                case SlopeUnit.RiseOverRun:
                    return value;
                case SlopeUnit.RunOverRise:
                    // A zero run-over-rise gives positive infinity, and -0.0 gives negative
                    // infinity.
                    return 1.0 / value;
                case SlopeUnit.ElevationAngle:
                    // Ensure in -90° .. 90° interval
                    Ensure(ref value, -(System.Math.PI / 2.0), System.Math.PI / 2.0);

                    // The tangent repeats every π, so the folded angle yields the same ratio as
                    // the angle before folding.
                    return System.Math.Tan(value);
                default:
                    throw new ArgumentException("Slope unit not specified", "unit");
            }
        }

        public static double ToUnit(double value, SlopeUnit unit)
        {
            if (double.IsNaN(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case SlopeUnit.ElevationAngle:
                    // An infinite ratio, as stored from a zero RunOverRise, is mapped to ±π/2 by
                    // its sign.
                    return double.IsInfinity(value)
                        ? System.Math.Sign(value) * (System.Math.PI / 2.0)
                        : System.Math.Atan(value);
                case SlopeUnit.RunOverRise:
                    // A zero ratio reads back as positive infinity.
                    return 1.0 / value;
                case SlopeUnit.RiseOverRun:
                    return value;
                case SlopeUnit.Percentage:
                case SlopeUnit.Permil:
                case SlopeUnit.Unitless:
                    return value;
                default:
                    throw new ArgumentException("Slope unit not specified", "unit");
            }
        }

        /// <summary>
        /// Folds item into start..end by the width end - start; values already inside, including
        /// the endpoints, are left unchanged. With start -π/2 and end π/2, an input of 2 becomes (2
        /// + π/2) % π - π/2, about -1.1416, which is 2 - π.
        /// </summary>
        private static void Ensure(ref double item, double start, double end)
        {
            if (item > end)
            {
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                // C# % keeps the sign of the dividend, so (item - end) % width lies between -width
                // and 0 here, and adding end lands it in range; -2 becomes about 1.1416, which is
                // -2 + π.
                item = ((item - end) % (end - start)) + end;
            }
        }

        #endregion

        #region " Creating Strings "

        public override string ToString()
        {
            // Prints in the instance's current Unit with precision 3, the abbreviation shown and
            // angles in Grads.
            return this.ToString(Unit);
        }

        public string ToString(SlopeUnit unit)
        {
            return this.ToString(unit, 3);
        }

        public string ToString(SlopeUnit unit, int precision)
        {
            return this.ToString(unit, precision, true);
        }

        public string ToString(SlopeUnit unit, int precision, bool showAbbreviation)
        {
            return this.ToString(unit, precision, AngularUnit.Grads, showAbbreviation);
        }

        public string ToString(
            SlopeUnit unit, int precision, AngularUnit angularUnit, bool showAbbreviation)
        {
            return this.ToString(unit, precision, angularUnit, showAbbreviation, MathNumberFormat.Default);
        }

        public string ToString(SlopeUnit unit, int precision,
            AngularUnit angularUnit, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            double v;
            // Unlike ConvertTo, this switch never throws: any unit it does not name falls into the
            // percentage branch.
            switch (unit)
            {
                case SlopeUnit.ElevationAngle:
                    // Passes the angle in radians to the ToRawAngleString extension, together with
                    // angularUnit for the output form.
                    return SlopeAngle.ToRawAngleString(angularUnit, precision, showAbbreviation, numberFormat);
                case SlopeUnit.RunOverRise:
                    // With ratio 0.25 this formats 4 followed by ":1"; a zero ratio gives
                    // infinity.
                    v = SlopeRatioRunOverRise;
                    return showAbbreviation
                        ? FastConvert.ToString(v, 0, precision, numberFormat) + ":1 " +
                          Properties.Resources.Abbreviation_SlopeUnit_RunOverRise
                        : FastConvert.ToString(v, 0, precision, numberFormat) + ":1";
                case SlopeUnit.RiseOverRun:
                    // The magnitude of run over rise goes after the colon and the sign moves into
                    // the prefix, so ratio -0.25 prints as -1:4; the prefix is "1:" only when
                    // MathUtil.Sign reports a positive Value.
                    v = System.Math.Abs(SlopeRatioRunOverRise);
                    var ratio = MathUtil.Sign(Value) > 0 ? "1:" : "-1:";
                    return showAbbreviation
                        ? ratio + FastConvert.ToString(v, 0, precision, numberFormat) + " " +
                          Properties.Resources.Abbreviation_SlopeUnit_RiseOverRun
                        : ratio + FastConvert.ToString(v, 0, precision, numberFormat);
                case SlopeUnit.Permil:
                    // Example: ratio 0.005 prints 5.
                    v = Value * 1000.0;
                    return showAbbreviation
                        ? FastConvert.ToString(v, 0, precision, numberFormat) + " \u2030"
                        : FastConvert.ToString(v, 0, precision, numberFormat);
                case SlopeUnit.Unitless:
                    // The plain ratio, e.g. 0.05.
                    return FastConvert.ToString(Value, 0, precision, numberFormat);
                default:
                    // Percentage and any unit not named above land here: ratio 0.05 prints as 5.
                    v = Value * 100.0;
                    return showAbbreviation
                        ? FastConvert.ToString(v, 0, precision, numberFormat) + " " +
                          Properties.Resources.Abbreviation_SlopeUnit_Percentage
                        : FastConvert.ToString(v, 0, precision, numberFormat);
            }
        }

        #endregion
    }
}
