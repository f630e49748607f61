using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math.Properties;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Represents an angle that can be valid or invalid.
    /// </summary>
    public sealed class Angle : IEquatable<Angle>, IComparable<Angle>
    {
        #region Constants
        /// <summary>
        /// The degree and minute marks carry a trailing space, so the next DMS part follows after a
        /// gap.
        /// </summary>
        private static readonly string AbbreviationAngularUnitDMSDegree = string.Concat(Resources.Abbreviation_AngularUnit_Degree, " ");

        private static readonly string AbbreviationAngularUnitDMSMinutes = string.Concat(Resources.Abbreviation_AngularUnit_Minutes, " ");

        /// <summary>
        /// Unit names that follow a number carry a leading space. Plain decimal degrees use the
        /// resource mark directly instead.
        /// </summary>
        private static readonly string AbbreviationAngularUnitGon = string.Concat(" ", Resources.Abbreviation_AngularUnit_Gon);

        private static readonly string AbbreviationAngularUnitMilNato = string.Concat(" ", Resources.Abbreviation_AngularUnit_MilNato);

        private static readonly string AbbreviationAngularUnitMilWarsawPact = string.Concat(" ", Resources.Abbreviation_AngularUnit_MilWarsawPact);

        private static readonly string AbbreviationAngularUnitRadian = string.Concat(" ", Resources.Abbreviation_AngularUnit_Radian);
        #endregion

        #region Private Fields
        private double angleValue;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Angle"/> class using angular value in radians
        /// </summary>
        /// <param name="value">Value of the angle in radians</param>
        public Angle(double value)
        {
            // Radians in, wrapped into one turn; Unit becomes Radians.
            ToRadians(value, AngularUnit.Radians);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Angle"/> class using angular value in desired unit
        /// </summary>
        /// <param name="value">Value of the angle</param>
        /// <param name="unit">Unit of the angle</param>
        public Angle(double value, AngularUnit unit)
        {
            // Unit remembers the input unit, which later drives ToString() and the Value setter.
            ToRadians(value, unit);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Angle"/> class using angular value in desired unit
        /// </summary>
        /// <param name="value">Value of the angle</param>
        /// <param name="unit">Unit of the angle</param>
        public Angle(int value, AngularUnit unit)
        {
            ToRadians(value, unit);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Angle"/> class using degrees, minutes and seconds
        /// </summary>
        /// <param name="degrees">Degrees to be set</param>
        /// <param name="minutes">Minutes to be set</param>
        /// <param name="seconds">Seconds to be set</param>
        public Angle(int degrees, int minutes, double seconds)
        {
            // The sign is worked out from all three parts. An int has no negative zero, so -0°30'
            // can only carry its sign through the minutes or seconds.
            ToRadians(Conversion.DmsToDeg(Conversion.DmsSign(degrees, minutes, seconds), degrees, minutes, seconds), AngularUnit.DecimalDegrees);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Angle"/> class using degrees and minutes decimal value
        /// </summary>
        /// <param name="degrees">Decoded degrees to be set</param>
        /// <param name="minutes">Minutes to be set</param>
        public Angle(int degrees, double minutes)
        {
            // As with DMS, the sign is worked out from both parts, because zero int degrees cannot
            // hold it.
            ToRadians(Conversion.DmToDeg(Conversion.DmSign(degrees, minutes), degrees, minutes), AngularUnit.DecimalDegrees);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets angular value in decimal degrees
        /// </summary>
        public double DecimalDegrees
        {
            get { return ToDecimalDegrees(); }
            set { ToRadians(value, AngularUnit.DecimalDegrees); }
        }

        /// <summary>
        /// Gets or sets angular value in decimal DD.MM.SS
        /// </summary>
        public double DecimalDms
        {
            get { return ToDecimalDdMmSs(); }
            set { ToRadians(value, AngularUnit.DecimalDMS); }
        }

        /// <summary>
        /// Gets or sets angular value in grads
        /// </summary>
        public double Grads
        {
            get { return ToGrads(); }
            set { ToRadians(value, AngularUnit.Grads); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is invalid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is invalid; otherwise, <c>false</c>.
        /// </value>
        public bool IsInvalid
        {
            // NaN comes from NaN or infinite input, including arithmetic results that are not
            // finite.
            get { return double.IsNaN(Value); }
        }

        /// <summary>
        /// Gets or sets angular value in mil NATO
        /// </summary>
        public double MilNato
        {
            get { return ToMilNato(); }
            set { ToRadians(value, AngularUnit.MilNato); }
        }

        /// <summary>
        /// Gets or sets angular value in mil Warsaw Pact
        /// </summary>
        public double MilWarsawPact
        {
            get { return ToMilWarsawPact(); }
            set { ToRadians(value, AngularUnit.MilWarsawPact); }
        }

        /// <summary>
        /// Gets or sets angular unit
        /// </summary>
        public AngularUnit Unit { get; set; }

        /// <summary>
        /// Gets or sets angular value in radians
        /// </summary>
        public double Value
        {
            get { return angleValue; }
            set { ToRadians(value, Unit); }
        }
        #endregion

        #region Public Static Operators
        /// <summary>
        /// Adds the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// The sum of the specified angles.
        /// </returns>
        public static Angle operator +(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            // The sum is wrapped, so 350° + 20° gives 10°.
            return new Angle(first.Value + second.Value);
        }

        /// <summary>
        /// Adds the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// The sum of the specified angle and double value.
        /// </returns>
        public static Angle operator +(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            // The double is taken in radians and the sum is wrapped.
            return new Angle(first.Value + value);
        }

        /// <summary>
        /// Divides the specified angles.
        /// </summary>
        /// <param name="first">The divident (numerator).</param>
        /// <param name="second">The divisor (denominator).</param>
        /// <returns>
        /// The quotient of the specified angles.
        /// </returns>
        public static double operator /(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            // Plain double division of the wrapped radians. A zero divisor raises no exception;
            // the result is infinity or NaN.
            return first.Value / second.Value;
        }

        /// <summary>
        /// Divides the specified angle and double.
        /// </summary>
        /// <param name="first">The divident (numerator).</param>
        /// <param name="value">The divisor (denominator).</param>
        /// <returns>
        /// The quotient of the specified angle and double value.
        /// </returns>
        public static Angle operator /(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            // A zero divisor gives an infinite or NaN radian value. The constructor turns that
            // into an invalid angle rather than throwing.
            return new Angle(first.Value / value);
        }

        /// <summary>
        /// Equals the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if the two angles are equal; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator ==(Angle first, Angle second)
        {
            // Two nulls are equal and a single null is unequal, with no exception, unlike the
            // ordering operators.
            if (first is null && second is null)
            {
                return true;
            }
            else if (first is null || second is null)
            {
                return false;
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Equals the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// <c>True</c> if the two angles are equal; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator ==(Angle first, double value)
        {
            if (first is null)
            {
                return false;
            }

            // The number is compared with the stored radians as given, without wrapping. An angle
            // at 0 is therefore not == 2π here, although Angle objects at 0 and 2π compare equal.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Greaters the than the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if the first angle is greater than second angle; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator >(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value > second.Value;
        }

        /// <summary>
        /// Greaters the than the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// <c>True</c> if the first angle is greater than double value; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator >(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value > value;
        }

        /// <summary>
        /// Greaters the than or equal to the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if the first angle is greater than or equals to second angle; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator >=(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value >= second.Value;
        }

        /// <summary>
        /// Greaters the than or equal to the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// <c>True</c> if the first angle is greater than or equals to double value; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator >=(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        /// <summary>
        /// Nots the equal the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if the two angles are not equal; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator !=(Angle first, Angle second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Nots the equal the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// <c>True</c> if the two angles are not equal; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator !=(Angle first, double value)
        {
            if (first is null)
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Smaller than the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if the first angle is smaller than second angle; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator <(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value < second.Value;
        }

        /// <summary>
        /// Smaller than the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// <c>True</c> if the first angle is smaller than the double value; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator <(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value < value;
        }

        /// <summary>
        /// Smallers the than or equal to the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if the first angle is smaller than or equals to second angle; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator <=(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            return first.Value <= second.Value;
        }

        /// <summary>
        /// Smallers the than or equal to the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// <c>True</c> if the first angle is smaller than or equals to double value; otherwise, <c>False</c>.
        /// </returns>
        public static bool operator <=(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value <= value;
        }

        /// <summary>
        /// Multiplies the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>The product of the specified angle and double value.</returns>
        public static Angle operator *(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            // The product is wrapped, so 200° × 2 = 400° becomes 40°.
            return new Angle(first.Value * value);
        }

        /// <summary>
        /// Subtracts the specified angles.
        /// </summary>
        /// <param name="first">The subtrahend (this instance).</param>
        /// <param name="second">The minuend (given angle).</param>
        /// <returns>
        /// The difference of the specified angles.
        /// </returns>
        public static Angle operator -(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            // Results never go negative: 10° - 20° gives 350°.
            return new Angle(first.Value - second.Value);
        }

        /// <summary>
        /// Subtracts the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="value">The double value.</param>
        /// <returns>
        /// The difference of the specified angle and double value.
        /// </returns>
        public static Angle operator -(Angle first, double value)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            // The double is taken in radians; 0.1 - 0.3 rad gives 2π - 0.2.
            return new Angle(first.Value - value);
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Adds the specified angle and double.
        /// </summary>
        /// <param name="first">The angle.</param>
        /// <param name="second">The double value.</param>
        /// <returns>
        /// The sum of the specified angle and double value.
        /// </returns>
        public static double Add(double first, double second)
        {
            // Both inputs are radians and are wrapped before and after adding.
            return (new Angle(first) + new Angle(second)).Value;
        }

        /// <summary>
        /// Compares angle values.
        /// Mathematical operations - because the floating operation is not accurate, the result may not be precise - must be taken in consideration.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// <c>True</c> if difference of input angles is within precision tolerance zone, otherwise <c>false</c>.
        /// </returns>
        public static bool AsAnglesEqual(double first, double second)
        {
            var firstAngleObject = new Angle(first);
            var secondAngleObject = new Angle(second);
            return firstAngleObject.Equals(secondAngleObject);
        }

        /// <summary>
        /// Compares angle values.
        /// Mathematical operations - because the floating operation is not accurate, the result may not be precise - must be taken in consideration.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>
        /// <c>True</c> if difference of input angles is within given tolerance zone, otherwise <c>false</c>.
        /// </returns>
        public static bool AsAnglesEqual(double first, double second, double tolerance)
        {
            // The tolerance is in radians, measured along the shorter arc.
            var firstAngleObject = new Angle(first);
            var secondAngleObject = new Angle(second);
            return firstAngleObject.Equals(secondAngleObject, tolerance);
        }

        /// <summary>
        /// Compares angle values.
        /// Mathematical operations - because the floating operation is not accurate, the result may not be precise - must be taken in consideration.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <param name="unit">The angular unit.</param>
        /// <returns>
        /// <c>True</c> if difference of input angles is within precision tolerance zone, otherwise <c>false</c>.
        /// </returns>
        public static bool AsAnglesEqual(double first, double second, AngularUnit unit)
        {
            var firstAngleObject = new Angle(first, unit);
            var secondAngleObject = new Angle(second, unit);
            return firstAngleObject.Equals(secondAngleObject);
        }

        /// <summary>
        /// Compares angle values.
        /// Mathematical operations - because the floating operation is not accurate, the result may not be precise - must be taken in consideration.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="unit">The angular unit.</param>
        /// <returns>
        /// <c>True</c> if difference of input angles is within given tolerance zone, otherwise <c>false</c>.
        /// </returns>
        public static bool AsAnglesEqual(double first, double second, double tolerance, AngularUnit unit)
        {
            var firstAngleObject = new Angle(first, unit);
            var secondAngleObject = new Angle(second, unit);
            return firstAngleObject.Equals(secondAngleObject, tolerance.ToAngle(unit));
        }

        /// <summary>
        /// Means the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// The mean of the specified angles.
        /// </returns>
        public static Angle Mean(Angle first, Angle second)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            // Circular mean: each angle becomes a unit vector, and Atan2 of the summed components
            // gives the direction of their sum. So 350° and 10° average to 0°, not 180°. When the
            // angles cancel, as with 0° and 180°, both sums are near zero and the direction comes
            // from rounding noise. Atan2 returns a value in (-π, π], and the constructor wraps it
            // into one turn.
            var sinSum = System.Math.Sin(first.Value) + System.Math.Sin(second.Value);
            var cosSum = System.Math.Cos(first.Value) + System.Math.Cos(second.Value);
            return new Angle(System.Math.Atan2(sinSum, cosSum));
        }

        /// <summary>
        /// Means the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <returns>
        /// The mean of specified angles.
        /// </returns>
        public static double Mean(double first, double second)
        {
            return Mean(new Angle(first), new Angle(second)).Value;
        }

        /// <summary>
        /// Means the specified collection of angles.
        /// </summary>
        /// <param name="angles">The collection of angles.</param>
        /// <returns>
        /// The mean of the specified angles.
        /// </returns>
        public static Angle Mean(ICollection<Angle> angles)
        {
            // Without this check, an empty collection would reach Atan2(0, 0) and quietly return
            // 0.
            if (angles is null)
            {
                throw new ArgumentNullException("angles");
            }

            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", "angles");
            }

            var sinSum = 0.0;
            var cosSum = 0.0;
            foreach (var item in angles)
            {
                sinSum += System.Math.Sin(item.Value);
                cosSum += System.Math.Cos(item.Value);
            }

            return new Angle(System.Math.Atan2(sinSum, cosSum));
        }

        /// <summary>
        /// Means the specified collection of angles.
        /// </summary>
        /// <param name="angles">The collection of angles to be calculate mean from</param>
        /// <returns>
        /// The calculated mean angle in radians.
        /// </returns>
        public static double Mean(ICollection<double> angles)
        {
            // This overload returns NaN for null or empty input, whereas the Angle overload
            // throws. Items are taken in radians and need no wrapping, since sine and cosine
            // repeat every turn. A NaN item makes the result NaN.
            if (angles == null)
            {
                return double.NaN;
            }

            if (angles.Count == 0)
            {
                return double.NaN;
            }

            var sinSum = 0.0;
            var cosSum = 0.0;
            foreach (var item in angles)
            {
                sinSum += System.Math.Sin(item);
                cosSum += System.Math.Cos(item);
            }

            return new Angle(System.Math.Atan2(sinSum, cosSum)).Value;
        }

        /// <summary>
        /// Means the specified collection of angles.
        /// </summary>
        /// <param name="angles">The collection of angles to be calculate mean from</param>
        /// <returns>
        /// The calculated mean angle in radians.
        /// </returns>
        public static double Mean(double[] angles)
        {
            // Same rules as the collection overload: NaN for null or empty input, radians in, and
            // a wrapped radian result out.
            if (angles == null)
            {
                return double.NaN;
            }

            if (angles.Length == 0)
            {
                return double.NaN;
            }

            var sinSum = 0.0;
            var cosSum = 0.0;
            foreach (var item in angles)
            {
                sinSum += System.Math.Sin(item);
                cosSum += System.Math.Cos(item);
            }

            return new Angle(System.Math.Atan2(sinSum, cosSum)).Value;
        }

        /// <summary>
        /// Gets the relative difference of two angles
        /// </summary>
        /// <param name="first">First angle</param>
        /// <param name="second">Second angle</param>
        /// <returns>Relative difference of two angles</returns>
        public static double RelativeDifference(Angle first, Angle second)
        {
            // (first - second) is already wrapped into [0, 2π), so this folds it to the shorter
            // way round, giving a distance in [0, π]. Example with 350° and 10°: the difference is
            // 340°, |340 - 180| = 160, and 180 - 160 = 20°. A null argument throws
            // ArgumentNullException from the subtraction operator.
            return System.Math.PI - System.Math.Abs(System.Math.Abs((first - second).Value) - System.Math.PI);
        }

        /// <summary>
        /// Gets the relative difference of two angles
        /// </summary>
        /// <param name="first">First angle in radians</param>
        /// <param name="second">Second angle in radians</param>
        /// <returns>Relative difference of two angles</returns>
        public static double RelativeDifference(double first, double second)
        {
            return RelativeDifference(new Angle(first), new Angle(second));
        }

        /// <summary>
        /// Gets the relative difference with sign of two angles
        /// </summary>
        /// <param name="first">First angle</param>
        /// <param name="second">Second angle</param>
        /// <returns>Relative difference of two angles</returns>
        public static double RelativeDifferenceWithSign(Angle first, Angle second)
        {
            // Unlike RelativeDifference, a null argument here returns NaN instead of throwing.
            if (first == null || second == null)
            {
                return double.NaN;
            }

            return RelativeDifferenceWithSign(first.Value, second.Value);
        }

        /// <summary>
        /// Gets the relative difference with sign of two angles
        /// </summary>
        /// <param name="first">First angle in radians</param>
        /// <param name="second">Second angle in radians</param>
        /// <returns>Relative difference of two angles</returns>
        public static double RelativeDifferenceWithSign(double first, double second)
        {
            // Signed shortest turn from first to second, in [-π, π). Floor is used instead of %,
            // because % keeps the sign and would leave negative remainders. The inputs need not be
            // wrapped beforehand; any finite values work. Example with first 350° and second 10°:
            // pattern = 10 - 350 + 180 = -160, floor(-160 / 360) = -1, and -160 + 360 - 180 = 20°.
            // Swapping the inputs gives -20°. Exactly opposite angles give -π.
            const double turn = 2 * System.Math.PI;
            const double halfTurn = System.Math.PI;
            double pattern = second - first + halfTurn;
            return pattern - (turn * System.Math.Floor(pattern / turn)) - halfTurn;
        }

        /// <summary>
        /// Subtracts the specified given angle (minuend) from the specified angle (subtrahend).
        /// </summary>
        /// <param name="first">The subtrahend.</param>
        /// <param name="second">The minuend.</param>
        /// <returns>
        /// The difference of the specified angle and double value.
        /// </returns>
        public static double Subtract(double first, double second)
        {
            // Both inputs are radians; the difference is wrapped, so it is never negative.
            return (new Angle(first) - new Angle(second)).Value;
        }

        /// <summary>
        /// Converts the specified value from given angular unit to string
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="unit">Source unit</param>
        /// <param name="precision">Precision of the angle.</param>
        /// <returns>A <see cref="String"/> representation of given angle in desired angular unit and precision</returns>
        public static string ToString(double value, AngularUnit unit, int precision)
        {
            // The value is read as radians; unit only picks the output format.
            return new Angle(value).ToString(unit, precision);
        }

        /// <summary>
        /// Converts the specified value from given angular unit to string with precision
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="unit">Source unit</param>
        /// <param name="precision">Precision of the angle.</param>
        /// <param name="showAbbreviation">If <c>true</c> type abbreviation is on the end of the output string</param>
        /// <returns>A <see cref="String"/> representation of given angle in desired angular unit and precision</returns>
        public static string ToString(double value, AngularUnit unit, int precision, bool showAbbreviation)
        {
            return new Angle(value).ToString(unit, precision, showAbbreviation);
        }

        /// <summary>
        /// Converts the angle to a string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbreviation">If set to <c>true</c> shows the abreviation.</param>
        /// <param name="numberFormat">The number format.</param>
        /// <returns>
        /// Angle formatted as a string.
        /// </returns>
        public static string ToString(double value, AngularUnit unit, int precision, bool showAbreviation, MathNumberFormat numberFormat)
        {
            return new Angle(value).ToString(unit, precision, showAbreviation, numberFormat);
        }

        /// <summary>
        /// Converts the specified value from radians to given angular unit
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="unit">Source unit</param>
        /// <returns>A value in given angular unit from radians</returns>
        public static double ToUnit(double value, AngularUnit unit)
        {
            // ToUnit expects radians and wraps them into one turn before converting. Results
            // therefore stay within one turn of the target unit: 360 degrees, 400 grads, 6400 NATO
            // mils or 6000 Warsaw Pact mils. Non-finite input gives NaN rather than an exception,
            // while Undefined throws ArgumentException from Normalize.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            Normalize(ref value, AngularUnit.Radians);
            switch (unit)
            {
                case AngularUnit.Radians:
                    return value;
                case AngularUnit.Grads:
                    // Example for π/2 rad: 100 grads, 90 degrees, 1600 NATO mils, 1500 Warsaw Pact
                    // mils.
                    return value * (200 / System.Math.PI);
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return value * (180 / System.Math.PI);
                case AngularUnit.DecimalDMS:
                case AngularUnit.H360:
                    return Conversion.RadToDecimalDMS(value);
                case AngularUnit.MilNato:
                    return value * (3200 / System.Math.PI);
                case AngularUnit.MilWarsawPact:
                    return value * (3000 / System.Math.PI);
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Corrects value if the value is equal to given limit
        /// </summary>
        /// <param name="d">Value to be checked</param>
        /// <param name="limit">Value of unit</param>
        /// <param name="decimalPlaces">Number of decimal places</param>
        /// <returns>Corrected value</returns>
        public static double ToUnroundingValue(double d, double limit, int decimalPlaces = 3)
        {
            // When rounding to decimalPlaces would reach limit, the value is cut instead, so the
            // shown figure stays below it. Example with 3 places and limit 360: 359.9996 rounds to
            // 360, so it becomes 359.999. Math.Round uses round-half-to-even here. The comparison
            // is exact, so it only fires when the rounded value equals limit exactly.
            if (System.Math.Round(d, decimalPlaces) == limit)
            {
                d *= System.Math.Pow(10, decimalPlaces);
                d = System.Math.Truncate(d);
                d /= System.Math.Pow(10, decimalPlaces);

                return d;
            }
            else
            {
                return d;
            }
        }

        /// <summary>
        /// Converts the specified value from given angular unit to radians
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="unit">Source unit</param>
        /// <returns>A value in radians</returns>
        public static double ToValue(double value, AngularUnit unit)
        {
            // Here the value is wrapped in its own unit before conversion, so 370° becomes 10° and
            // then about 0.1745 rad. Non-finite input gives NaN.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            Normalize(ref value, unit);
            switch (unit)
            {
                case AngularUnit.Radians:
                    return value;
                case AngularUnit.Grads:
                    return value * (System.Math.PI / 200);
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return value * (System.Math.PI / 180);
                case AngularUnit.DecimalDMS:
                case AngularUnit.H360:
                    {
                        // DD.MMSS cannot be scaled directly, so it is first read as plain degrees.
                        var result = Conversion.DecimalDmsToDeg(value);
                        return result * (System.Math.PI / 180);
                    }

                case AngularUnit.MilNato:
                    return value * (System.Math.PI / 3200);
                case AngularUnit.MilWarsawPact:
                    return value * (System.Math.PI / 3000);
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the specified value from radians to given vertical angular unit
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="unit">Source unit</param>
        /// <returns>A value in given angular unit from radians</returns>
        public static double ToVerticalUnit(double value, AngularUnit unit)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            // Same half-turn rule as ToVerticalValue, applied to radians before ToUnit wraps and
            // converts them.
            NormalizeVertical(ref value, AngularUnit.Radians);
            return ToUnit(value, unit);
        }

        /// <summary>
        /// Converts the specified value from given vertical angular unit to radians
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="unit">Source unit</param>
        /// <returns>A value in radians</returns>
        public static double ToVerticalValue(double value, AngularUnit unit)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            // A negative vertical angle gets a half turn added once, so -10° becomes 170° and then
            // about 2.967 rad. A value below minus a half turn stays negative and is then wrapped
            // by the full turn: -200° becomes -20°, which becomes 340°. Positive values pass
            // through unchanged.
            NormalizeVertical(ref value, unit);
            return ToValue(value, unit);
        }

        /// <summary>
        /// Calculates angular unit for given string
        /// </summary>
        /// <param name="str">String representation of an angular unit</param>
        /// <returns>Given angular unit. If no suitable angular unit was found, returns AngularUnit.Undefined</returns>
        public static AngularUnit UnitFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return AngularUnit.Undefined;
            }

            // Matching ignores case and surrounding whitespace, and only these spellings are
            // recognised. "MIL" and "MILS" mean NATO mils, and no string yields MilWarsawPact.
            // Whitespace-only input trims to empty and gives Undefined.
            switch (str.Trim().ToUpperInvariant())
            {
                case "RAD":
                case "RADIANS":
                    return AngularUnit.Radians;
                case "GRADS":
                case "GONS":
                    return AngularUnit.Grads;
                case "DECIMAL DEGREES":
                case "DECIMALDEGREES":
                    return AngularUnit.DecimalDegrees;
                case "DECIMAL DD.MM.SS":
                case "DECIMALDDMMSS":
                case "DECIMALDD.MM.SS":
                    return AngularUnit.DecimalDMS;
                case "MIL":
                case "MILS":
                    return AngularUnit.MilNato;
                default:
                    return AngularUnit.Undefined;
            }
        }

        /// <summary>
        /// Calculates the weighted mean of the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <param name="weightFirst">Weight of first angle.</param>
        /// <param name="weightSecond">Weight of second angle.</param>
        /// <returns>
        /// The weighted mean of the specified angles.
        /// </returns>
        public static Angle WeightedMean(Angle first, Angle second, double weightFirst, double weightSecond)
        {
            if (first is null)
            {
                throw new ArgumentNullException("first");
            }

            if (second is null)
            {
                throw new ArgumentNullException("second");
            }

            // Each unit vector is scaled by its weight. The weights need not sum to one, because
            // Atan2 only depends on the ratio of the two sums. A zero weight drops that angle, and
            // a negative weight pulls toward the opposite direction. Example: 0° with weight 3 and
            // 90° with weight 1 gives Atan2(1, 3) ≈ 18.4°, not the linear 22.5°.
            var sinSum = (System.Math.Sin(first.Value) * weightFirst) + (System.Math.Sin(second.Value) * weightSecond);
            var cosSum = (System.Math.Cos(first.Value) * weightFirst) + (System.Math.Cos(second.Value) * weightSecond);
            return new Angle(System.Math.Atan2(sinSum, cosSum));
        }

        /// <summary>
        /// Calculates the weighted mean of the specified angles.
        /// </summary>
        /// <param name="first">The first angle.</param>
        /// <param name="second">The second angle.</param>
        /// <param name="weightFirst">Weight of first angle.</param>
        /// <param name="weightSecond">Weight of second angle.</param>
        /// <returns>
        /// The weighted mean of specified angles.
        /// </returns>
        public static double WeightedMean(double first, double second, double weightFirst, double weightSecond)
        {
            return WeightedMean(new Angle(first), new Angle(second), weightFirst, weightSecond).Value;
        }

        /// <summary>
        /// The weighted mean of specified angles.
        /// </summary>
        /// <param name="angles">The collection of angles.</param>
        /// <param name="weights">The collection of weights.</param>
        /// <returns>
        /// The weighted mean of specified angles.
        /// </returns>
        public static Angle WeightedMean(ICollection<Angle> angles, IList<double> weights)
        {
            if (angles is null)
            {
                throw new ArgumentNullException("angles");
            }

            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", "angles");
            }

            if (weights is null)
            {
                throw new ArgumentNullException("weights");
            }

            if (weights.Count == 0)
            {
                throw new ArgumentException("Empty list", "weights");
            }

            // The equal-count check keeps weights[i++] in range during the loop below.
            if (angles.Count != weights.Count)
            {
                throw new ArgumentException("The number of angles must be equal with the number of specified weights");
            }

            var sinSum = 0.0;
            var cosSum = 0.0;
            int i = 0;
            foreach (var item in angles)
            {
                // Angles and weights are paired by position: the nth item yielded by the
                // collection's enumerator takes weights[n].
                var weight = weights[i++];
                sinSum += System.Math.Sin(item.Value) * weight;
                cosSum += System.Math.Cos(item.Value) * weight;
            }

            return new Angle(System.Math.Atan2(sinSum, cosSum));
        }

        /// <summary>
        /// The weighted mean of specified angles.
        /// </summary>
        /// <param name="angles">The collection of angles.</param>
        /// <param name="weights">The collection of weights.</param>
        /// <returns>
        /// The weighted mean of specified angles.
        /// </returns>
        public static double WeightedMean(ICollection<double> angles, IList<double> weights)
        {
            if (angles is null)
            {
                throw new ArgumentNullException("angles");
            }

            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", "angles");
            }

            if (weights is null)
            {
                throw new ArgumentNullException("weights");
            }

            if (weights.Count == 0)
            {
                throw new ArgumentException("Empty list", "weights");
            }

            if (angles.Count != weights.Count)
            {
                throw new ArgumentException("The number of angles must be equal with the number of specified weights");
            }

            var sinSum = 0.0;
            var cosSum = 0.0;
            int i = 0;
            foreach (var item in angles)
            {
                // Same positional pairing as the Angle overload; the angles here are radians.
                var weight = weights[i++];
                sinSum += System.Math.Sin(item) * weight;
                cosSum += System.Math.Cos(item) * weight;
            }

            return new Angle(System.Math.Atan2(sinSum, cosSum)).Value;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the specified given angle (augend) to this instance (addend).
        /// </summary>
        /// <param name="angle">Angle to be added.</param>
        /// <returns>The sum of this instance and given angle.</returns>
        public Angle Add(Angle angle)
        {
            return this + angle;
        }

        /// <summary>
        /// Adds the specified angle (augend) to this instance (addend).
        /// </summary>
        /// <param name="angle">Angle to be added.</param>
        /// <returns>The sum of this instance and given angle.</returns>
        public Angle Add(double angle)
        {
            return this + angle;
        }

        /// <summary>
        /// Adds the specified angle (augend) to this instance (addend).
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        /// The sum of this instance and given angle.
        /// </returns>
        public Angle Add(double angle, AngularUnit unit)
        {
            return Add(new Angle(angle, unit));
        }

        /// <summary>
        /// Compares two angles.
        /// </summary>
        /// <param name="other">The compared item.</param>
        /// <returns>
        /// Value indicating result of comparison.
        /// </returns>
        public int CompareTo(Angle other)
        {
            if (other is null)
            {
                throw new ArgumentNullException("other");
            }

            // double.CompareTo sorts NaN before every number and treats two NaNs as equal, so
            // invalid angles order first. The <, >, <= and >= operators instead return false
            // whenever NaN is involved.
            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Compares two angles.
        /// </summary>
        /// <param name="item">The compared item in radians</param>
        /// <returns>
        /// Value indicating result of comparison.
        /// </returns>
        public int CompareTo(double item)
        {
            return Value.CompareTo(item);
        }

        /// <summary>
        /// Compares two angles.
        /// </summary>
        /// <param name="item">The compared item.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        /// Value indicating result of comparison.
        /// </returns>
        public int CompareTo(double item, AngularUnit unit)
        {
            return CompareTo(new Angle(item, unit));
        }

        /// <summary>
        /// Compares two angular values.
        /// </summary>
        /// <param name="value">The compared value.</param>
        /// <returns>
        /// Value indicating result of comparison.
        /// </returns>
        public int CompareTo(object value)
        {
            // A null object reaches the Angle overload and throws ArgumentNullException; any other
            // type fails the cast with InvalidCastException.
            return CompareTo((Angle)value);
        }

        /// <summary>
        /// Returns the angle that is required to add to this instance to get a right angle
        /// </summary>
        /// <returns>Complementary angle</returns>
        public Angle Complement()
        {
            // Value lies in [0, 2π). Angles above a right angle have no complement, and this same
            // instance is returned rather than a new one. Example: 30° gives 60°.
            if (Value > System.Math.PI / 2)
            {
                return this;
            }

            return new Angle((System.Math.PI / 2) - Value);
        }

        /// <summary>
        /// Gets the conjugate angle (reflection).
        /// </summary>
        /// <returns>The conjugate angle of this instance.</returns>
        public Angle Conjugate()
        {
            // Example: 30° gives 330°. An angle of 0 gives 2π, which the constructor wraps back to
            // 0.
            return new Angle((2 * System.Math.PI) - Value);
        }

        /// <summary>
        /// Converts angular value in radians into desired angular unit
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>Conversion into desired angular unit</returns>
        public double ConvertTo(AngularUnit unit)
        {
            // Unlike ToString, Undefined and unknown units throw here.
            switch (unit)
            {
                case AngularUnit.Radians:
                    return Value;
                case AngularUnit.Grads:
                    return Grads;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return DecimalDegrees;
                case AngularUnit.DecimalDMS:
                case AngularUnit.H360:
                    return DecimalDms;
                case AngularUnit.MilNato:
                    return MilNato;
                case AngularUnit.MilWarsawPact:
                    return MilWarsawPact;
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Divides the specified given angle (divisor) from this instance (divident).
        /// </summary>
        /// <param name="angle">Angle to be divided.</param>
        /// <returns>The quotient of this instance and given angle.</returns>
        public double Divide(Angle angle)
        {
            return this / angle;
        }

        /// <summary>
        /// Divides this instance (divident) from the specified given angle (divisor).
        /// </summary>
        /// <param name="value">Angle to be divided.</param>
        /// <returns>The quotient of this instance and given angle.</returns>
        public Angle Divide(double value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides the specified angle (divisor) from this instance (divident).
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        /// The quotient of this instance and given angle.
        /// </returns>
        public double Divide(double angle, AngularUnit unit)
        {
            return Divide(new Angle(angle, unit));
        }

        /// <summary>
        /// Determines whether the specified <see cref="Angle" /> is equal to this instance.
        /// Mathematical operations - because the floating operation is not accurate, the result may not be precise - must be taken in consideration.
        /// </summary>
        /// <param name="other">The <see cref="Angle" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Angle" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Angle other)
        {
            if (other is null)
            {
                return false;
            }

            // Equality goes the short way round the circle, so 359.9999999° and 0° can compare
            // equal. Meanwhile <, > and CompareTo compare the raw radians and rank those two far
            // apart.
            return MathPrecision.AlmostZero(RelativeDifference(this, other));
        }

        /// <summary>
        /// Determines whether the specified <see cref="Angle" /> is equal to this instance.
        /// </summary>
        /// <param name="angle">The <see cref="Angle" /> to compare with this instance.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Angle" /> is equal to this instance within given tolerance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Angle angle, double tolerance)
        {
            // The tolerance is compared with a radian distance in [0, π]. A null angle throws
            // ArgumentNullException from the subtraction, whereas Equals(Angle) returns false.
            return MathPrecision.AlmostZero(RelativeDifference(this, angle), tolerance);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Angle);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return MathPrecision.GetHashCodeWithError(Value);
        }

        /// <summary>
        /// Determines whether angle is greater or equal to this angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is greater or equal to this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerOrEqualTo(Angle angle)
        {
            return this >= angle;
        }

        /// <summary>
        /// Determines whether angle is greater or equal to this angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is greater or equal to this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerOrEqualTo(double angle)
        {
            return this >= angle;
        }

        /// <summary>
        /// Determines whether angle is greater or equal to this angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if angle is greater or equal to this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerOrEqualTo(double angle, AngularUnit unit)
        {
            return IsLargerOrEqualTo(new Angle(angle, unit));
        }

        /// <summary>
        /// Determines whether angle is strictly greater than angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is greater than this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerThan(Angle angle)
        {
            return this > angle;
        }

        /// <summary>
        /// Determines whether angle is strictly greater than angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is greater than this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerThan(double angle)
        {
            return this > angle;
        }

        /// <summary>
        /// Determines whether angle is strictly greater than angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if angle is greater than this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLargerThan(double angle, AngularUnit unit)
        {
            return IsLargerThan(new Angle(angle, unit));
        }

        /// <summary>
        /// Determines whether angle is less or equal to this angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is less or equal to this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerOrEqualTo(Angle angle)
        {
            return this <= angle;
        }

        /// <summary>
        /// Determines whether angle is less or equal to this angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is less or equal to this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerOrEqualTo(double angle)
        {
            return this <= angle;
        }

        /// <summary>
        /// Determines whether angle is less or equal to this angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if angle is less or equal to this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerOrEqualTo(double angle, AngularUnit unit)
        {
            return IsSmallerOrEqualTo(new Angle(angle, unit));
        }

        /// <summary>
        /// Determines whether angle is strictly less than angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is less than this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerThan(Angle angle)
        {
            return this < angle;
        }

        /// <summary>
        /// Determines whether angle is strictly less than angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <returns>
        ///   <c>true</c> if angle is less than this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerThan(double angle)
        {
            return this < angle;
        }

        /// <summary>
        /// Determines whether angle is strictly less than angle.
        /// </summary>
        /// <param name="angle">The angle to compare to.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        ///   <c>true</c> if angle is less than this angle; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSmallerThan(double angle, AngularUnit unit)
        {
            return IsSmallerThan(new Angle(angle, unit));
        }

        /// <summary>
        /// Multiplies this instance with given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Product of given value and this instance</returns>
        public Angle Multiply(double value)
        {
            return this * value;
        }

        /// <summary>
        /// Subtracts the specified angle (minuend) from this instance (subtrahend).
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>
        /// The difference of the specified angle and double value.
        /// </returns>
        public Angle Subtract(Angle angle)
        {
            return this - angle;
        }

        /// <summary>
        /// Subtracts the specified angle (minuend) from this instance (subtrahend).
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>
        /// The difference of the specified angle and double value.
        /// </returns>
        public Angle Subtract(double angle)
        {
            return this - angle;
        }

        /// <summary>
        /// Subtracts the specified angle (minuend) from this instance (subtrahend).
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>
        /// The difference of the specified angle and double value.
        /// </returns>
        public Angle Subtract(double angle, AngularUnit unit)
        {
            return Subtract(new Angle(angle, unit));
        }

        /// <summary>
        /// Returns the angle that is required to add to this instance to get a straight angle
        /// </summary>
        /// <returns>Supplementary angle</returns>
        public Angle Supplement()
        {
            // Same rule against a straight angle: 120° gives 60°, and anything above 180° returns
            // this instance.
            if (Value > System.Math.PI)
            {
                return this;
            }

            return new Angle(System.Math.PI - Value);
        }

        /// <summary>
        /// Converts the angle object to a string.
        /// </summary>
        /// <returns>
        /// A string representation of this <see cref="Angle"/> instance.
        /// </returns>
        public override string ToString()
        {
            // Formats in the unit the angle was last set in, which is not always radians.
            return ToString(Unit);
        }

        /// <summary>
        /// Converts the angle object to a string.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>
        /// A string representation of this <see cref="Angle"/> instance.
        /// </returns>
        public string ToString(AngularUnit unit)
        {
            // Three decimals are the default precision for every unit.
            return ToString(unit, 3);
        }

        /// <summary>
        /// Converts the angle object to a string.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <returns>
        /// A string representation of this <see cref="Angle"/> instance.
        /// </returns>
        public string ToString(AngularUnit unit, int precision)
        {
            return ToString(unit, precision, true);
        }

        /// <summary>
        /// Converts the angle object to a string.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbbreviation">If set to <c>true</c> shows the abbreviation.</param>
        /// <returns>
        /// A string representation of this <see cref="Angle"/> instance.
        /// </returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation)
        {
            return ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);
        }

        /// <summary>
        /// Converts the angle object to a string.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="showAbbreviation">if set to <c>true</c> [show abbreviation].</param>
        /// <param name="numberFormat">The number format.</param>
        /// <returns>
        /// A string representation of this <see cref="Angle" /> instance.
        /// </returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            const double FullCircleInRadians = 2.0 * System.Math.PI;
            // Stored radians sit below 2π, so a value a hair short of a full turn (for example 2π
            // - 1e-12) could show as a full turn once formatted. Rounding the gap to ten places
            // catches this and snaps it to zero. The assignment writes to this instance, so
            // formatting can change the stored value.
            if (System.Math.Round(Value - FullCircleInRadians, 10) == 0.0)
            {
                Value = 0.0;
            }

            var value = string.Empty;
            string abbreviation = null;

            switch (unit)
            {
                case AngularUnit.Radians:
                    value = FastConvert.ToString(Value, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitRadian;
                    }

                    break;

                case AngularUnit.Grads:
                    value = FastConvert.ToString(Conversion.Clamp(Grads, 400.0, precision), 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitGon;
                    }

                    break;

                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    value = FastConvert.ToString(Conversion.Clamp(DecimalDegrees, 360, precision), 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        // The degree mark is appended with no space, while the other units use the
                        // space-prefixed constants.
                        abbreviation = Resources.Abbreviation_AngularUnit_Degree;
                    }

                    break;

                // DMS returns directly, because its marks sit between the parts rather than after
                // the number.
                case AngularUnit.DecimalDMS:
                    int degreesSign;
                    int degrees;
                    int minutes;
                    double seconds;
                    Conversion.DegToDms(DecimalDegrees, precision, 360.0, out degreesSign, out degrees, out minutes, out seconds);
                    if (showAbbreviation)
                    {
                        return
                            (degreesSign < 0 ? "-" : string.Empty) +
                            FastConvert.ToString(degrees, 0, numberFormat) +
                            AbbreviationAngularUnitDMSDegree +
                            FastConvert.ToString(minutes, 2, numberFormat) +
                            AbbreviationAngularUnitDMSMinutes +
                            FastConvert.ToString(seconds, 2, precision, numberFormat) +
                            Resources.Abbreviation_AngularUnit_Seconds;
                    }

                    return
                        (degreesSign < 0 ? "-" : string.Empty) +
                        FastConvert.ToString(degrees, 0, numberFormat) +
                        " " +
                        FastConvert.ToString(minutes, 2, numberFormat) +
                        " " +
                        FastConvert.ToString(seconds, 2, precision, numberFormat);

                case AngularUnit.MilNato:
                    value = FastConvert.ToString(Conversion.Clamp(MilNato, 6400, precision), 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitMilNato;
                    }

                    break;

                case AngularUnit.MilWarsawPact:
                    value = FastConvert.ToString(Conversion.Clamp(MilWarsawPact, 6000, precision), 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitMilWarsawPact;
                    }

                    break;

                case AngularUnit.H360:
                    value = FastConvert.ToString(DecimalDms, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbreviation = Resources.Abbreviation_AngularUnit_Degree;
                    }

                    break;

                // Undefined and any other unit print as radians instead of throwing, unlike
                // ConvertTo.
                default:
                    value = FastConvert.ToString(Value, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitRadian;
                    }

                    break;
            }

            if (!showAbbreviation)
            {
                return value;
            }
            else
            {
                return value + abbreviation;
            }
        }
        #endregion

        #region Private Static Methods
        /// <summary>
        /// Wraps item into the half-open range [start, end). The % operator on doubles keeps the
        /// sign of the dividend, so the upper branch measures from start and the lower branch from
        /// end, which brings the remainder back inside the range. With 0 and 360: 725 gives (725 %
        /// 360) + 0 = 5, and -10 gives (-370 % 360) + 360 = -10 + 360 = 350. Values already in
        /// range are left untouched.
        /// </summary>
        private static void Ensure(ref double item, double start, double end)
        {
            if (item >= end)
            {
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                item = ((item - end) % (end - start)) + end;
            }
        }

        /// <summary>
        /// Wraps into one full turn of the given unit. Undefined and unknown units throw, and so do
        /// the public converters that call this.
        /// </summary>
        private static void Normalize(ref double value, AngularUnit unit)
        {
            switch (unit)
            {
                case AngularUnit.Radians:
                    Ensure(ref value, 0.0, 2 * System.Math.PI);
                    break;
                case AngularUnit.Grads:
                    Ensure(ref value, 0.0, 400.0);
                    break;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    Ensure(ref value, 0.0, 360.0);
                    break;
                // DD.MMSS digits are not linear, so the value is turned into plain degrees,
                // wrapped, and turned back. Wrapping the raw number would break the minutes:
                // adding 360 straight to -10.30 gives 349.70, a value with 70 minutes.
                case AngularUnit.DecimalDMS:
                case AngularUnit.H360:
                    value = Conversion.DecimalDmsToDeg(value);
                    Ensure(ref value, 0.0, 360.0);
                    value = Conversion.DegToDms(value);
                    break;
                case AngularUnit.MilNato:
                    Ensure(ref value, 0.0, 6400.0);
                    break;
                case AngularUnit.MilWarsawPact:
                    Ensure(ref value, 0.0, 6000.0);
                    break;
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Adds one half turn (π, 200 grads, 180°, 3200 or 3000 mils) to negative values only. It
        /// does not wrap; callers pass the result on to a full-turn conversion.
        /// </summary>
        private static void NormalizeVertical(ref double value, AngularUnit unit)
        {
            switch (unit)
            {
                case AngularUnit.Radians:
                    if (value < 0.0)
                    {
                        value = System.Math.PI + value;
                    }

                    break;
                case AngularUnit.Grads:
                    if (value < 0.0)
                    {
                        value = 200.0 + value;
                    }

                    break;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    if (value < 0.0)
                    {
                        value = 180.0 + value;
                    }

                    break;
                case AngularUnit.DecimalDMS:
                case AngularUnit.H360:
                    if (value < 0.0)
                    {
                        value = 180.0 + value;
                    }

                    break;
                case AngularUnit.MilNato:
                    if (value < 0.0)
                    {
                        value = 3200.0 + value;
                    }

                    break;
                case AngularUnit.MilWarsawPact:
                    if (value < 0.0)
                    {
                        value = 3000.0 + value;
                    }

                    break;
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }
        #endregion

        #region Private Methods
        private double ToDecimalDdMmSs()
        {
            return Conversion.RadToDecimalDMS(Value);
        }

        private double ToDecimalDegrees()
        {
            return Value * (180.0 / System.Math.PI);
        }

        private double ToGrads()
        {
            return Value * (200.0 / System.Math.PI);
        }

        private double ToMilNato()
        {
            return Value * (3200.0 / System.Math.PI);
        }

        private double ToMilWarsawPact()
        {
            return Value * (3000.0 / System.Math.PI);
        }

        /// <summary>
        /// Every constructor and unit setter ends here. Unit records the unit the number arrived
        /// in, which later drives ToString() and the Value setter. The stored radians are wrapped
        /// into one turn, and NaN or infinite input is stored as NaN, which is what IsInvalid
        /// reports.
        /// </summary>
        private void ToRadians(double value, AngularUnit unit)
        {
            Unit = unit;
            angleValue = ToValue(value, unit);
        }
        #endregion
    }
}
