using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Angular value.
    /// </summary>
    /// <example>
    /// The following example shows how to work with angular values of floating point and create an angle.
    /// <code>
    /// // init an angle from given decimal degree constant
    /// var angle1 = new RawAngle(12.23, AngularUnit.DecimalDegrees);
    /// 
    /// // init an angle of 12° 13' 14"
    /// var angle2 = new RawAngle(12, 13, 14);
    /// </code>
    /// </example>
    public sealed class RawAngle : IEquatable<RawAngle>, IComparable<RawAngle>
    {
        #region Fields

        /// <summary>
        /// This field always holds radians, whatever Unit says. Unit only records the unit of the
        /// last value written. ToRadians is the only writer, and it passes through ToValue, which
        /// turns NaN and infinite input into NaN. That NaN is what IsInvalid reports.
        /// </summary>
        private double angleValue;

        #endregion

        #region Constructors

        /// <summary>Creates a new instance of the <see cref="RawAngle"/> class.</summary>
        /// <param name="value">The value.</param>
        public RawAngle(double value) => this.ToRadians(value, AngularUnit.Radians);

        /// <summary>Creates a new instance of the <see cref="RawAngle"/> class.</summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The angular unit of the value.</param>
        public RawAngle(double value, AngularUnit unit) => this.ToRadians(value, unit);

        /// <summary>Creates a new instance of the <see cref="RawAngle"/> class.</summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The angular unit of the value.</param>
        public RawAngle(int value, AngularUnit unit) => this.ToRadians(value, unit);

        /// <summary>Creates a new instance of the <see cref="RawAngle"/> class.</summary>
        /// <param name="degrees">The degrees.</param>
        /// <param name="minutes">The minutes.</param>
        /// <param name="seconds">The seconds.</param>
        public RawAngle(int degrees, int minutes, double seconds) =>
            this.ToRadians(Conversion.DmsToDeg(Conversion.DmsSign(degrees, minutes, seconds), degrees, minutes, seconds), AngularUnit.DecimalDegrees);

        /// <summary>Creates a new instance of the <see cref="RawAngle"/> class.</summary>
        /// <param name="degrees">The degrees.</param>
        /// <param name="minutes">The minutes.</param>
        public RawAngle(int degrees, double minutes) =>
            this.ToRadians(Conversion.DmToDeg(Conversion.DmSign(degrees, minutes), degrees, minutes), AngularUnit.DecimalDegrees);

        #endregion

        #region Properties

        /// <summary>Gets or sets the <see cref="RawAngle"/> value in <see cref="AngularUnit.DecimalDegrees"/>.</summary>
        /// <value>The <see cref="RawAngle"/> value in <see cref="AngularUnit.DecimalDegrees"/>.</value>
        /// <example>
        /// The following code snippet gets and modifies the angle in DecimalDegrees.
        /// <code>
        /// var angle = new RawAngle(12.23, AngularUnit.DecimalDegrees);
        /// 
        /// // output in decimal degrees
        /// Console.WriteLine(angle.DecimalDegrees);
        /// 
        /// // increment of 1 angular degree
        /// angle.DecimalDegrees = angle.DecimalDegrees + 1;
        /// </code>
        /// </example>
        public double DecimalDegrees
        {
            // This is 180/π degrees per radian, so π/2 rad reads as 90.
            get => this.ToDecimalDegrees();
            // Besides storing the value, this switches Unit to DecimalDegrees. That changes what a
            // later Value write means and what ToString() prints. For example, 12.23 is stored as
            // 0.21345 rad.
            set => this.ToRadians(value, AngularUnit.DecimalDegrees);
        }

        /// <summary>Gets or sets the <see cref="RawAngle"/> value in <see cref="AngularUnit.DecimalDMS"/>.</summary>
        /// <value>The <see cref="RawAngle"/> value in <see cref="AngularUnit.DecimalDMS"/>.</value>
        /// <example>
        /// The following code snippet gets and modifies the angle in DecimalDMS.
        /// <code>
        /// var angle = new RawAngle(12.23, AngularUnit.DecimalDMS);
        /// 
        /// // output in decimal dms
        /// Console.WriteLine(angle.DecimalDms);
        /// </code>
        /// </example>
        public double DecimalDms
        {
            // The value goes through Conversion.RadToDecimalDMS rather than a plain factor.
            get => this.ToDecimalDdMmSs();

            // Like every setter here, this also switches Unit, in this case to DecimalDMS.
            set => this.ToRadians(value, AngularUnit.DecimalDMS);
        }

        /// <summary>Gets or sets the <see cref="RawAngle"/> value in <see cref="AngularUnit.Grads"/>.</summary>
        /// <value>The <see cref="RawAngle"/> value in <see cref="AngularUnit.Grads"/>.</value>
        /// <example>
        /// The following code snippet gets and modifies the angle in gons.
        /// <code>
        /// var angle = new RawAngle(12.23, AngularUnit.Grads);
        /// 
        /// // output in grads
        /// Console.WriteLine(angle.Grads);
        /// 
        /// // increment of 1 grad
        /// angle.Grads = angle.Grads + 1;
        /// </code>
        /// </example>
        public double Grads
        {
            // This is 200/π gon per radian, so π/2 rad reads as 100.
            get => this.ToGrads();
            // This also switches Unit to Grads.
            set => this.ToRadians(value, AngularUnit.Grads);
        }

        /// <summary>Returns true if the value is invalid (equals to NaN).</summary>
        public bool IsInvalid => double.IsNaN(this.Value);

        /// <summary>Gets or sets the <see cref="RawAngle"/> value in <see cref="AngularUnit.MilNato"/>.</summary>
        /// <value>The <see cref="RawAngle"/> value in <see cref="AngularUnit.MilNato"/>.</value>
        public double MilNato
        {
            // This is 3200/π per radian, so π rad reads as 3200 and a full turn as 6400.
            get => this.ToMilNato();
            // This also switches Unit to MilNato.
            set => this.ToRadians(value, AngularUnit.MilNato);
        }

        /// <summary>Gets or sets the <see cref="RawAngle"/> value in <see cref="AngularUnit.MilWarsawPact"/>.</summary>
        /// <value>The <see cref="RawAngle"/> value in <see cref="AngularUnit.MilWarsawPact"/>.</value>
        public double MilWarsawPact
        {
            // This is 3000/π per radian, so a full turn reads as 6000.
            get => this.ToMilWarsawPact();
            // This also switches Unit to MilWarsawPact.
            set => this.ToRadians(value, AngularUnit.MilWarsawPact);
        }

        /// <summary>Gets or sets the <see cref="AngularUnit"/> of the current <see cref="RawAngle"/> value.</summary>
        /// <value>The unit of the <see cref="RawAngle"/> value.</value>
        public AngularUnit Unit { get; set; }

        /// <summary>Gets or sets the <see cref="RawAngle"/> value in its <see cref="Unit"/>.</summary>
        /// <value>The value in its <see cref="Unit"/>.</value>
        /// <example>
        /// The following code snippet gets and modifies the angular value.
        /// <code>
        /// var angle = new RawAngle(12.23, AngularUnit.DecimalDegrees);
        /// 
        /// // output decimal degree
        /// Console.WriteLine(angle.Value);
        /// 
        /// // increment the value by 20 decimal degree
        /// angle.Value = angle.Value + 20;
        /// </code>
        /// </example>
        public double Value
        {
            // Reading returns the stored radians, not a number in Unit, while writing interprets
            // the new number in Unit. A value read here must therefore be converted to Unit before
            // it is written back. For example, with Unit = DecimalDegrees and 90° stored, this
            // reads 1.5708, and writing 1.5708 unchanged stores 1.5708° (about 0.0274 rad).
            // Assigning Unit on its own converts nothing. It only changes how later writes here
            // and ToString() interpret the number.
            get => this.angleValue;
            set => this.ToRadians(value, this.Unit);
        }

        #endregion

        #region Operator overloads

        /// <summary>Implements the operator + for adding two <see cref="RawAngle"/> objects.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of addition could be over 360 degree / 2*Pi / 400 gon and therefore not in the range of [0, 360).</remarks>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to interact with.</param>
        /// <returns>A new <see cref="RawAngle"/> instance as a result of both angles added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static RawAngle operator +(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // Both operands are already in radians, so mixing units is safe. The result always has
            // Unit Radians and is not wrapped: 270° + 180° gives 7.854 rad (450°).
            return new RawAngle(first.Value + second.Value);
        }

        /// <summary>Implements the operator + for adding <see cref="RawAngle"/> and a floating point value.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of addition could be over 360 degree / 2*Pi / 400 gon and therefore not in the range of [0, 360).</remarks>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="value">The value to interact with.</param>
        /// <returns>A new <see cref="RawAngle"/> instance as a result of the angle added with the value.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static RawAngle operator +(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            // The value is added as radians, not in first.Unit. An angle created as 10° plus 1
            // becomes 1.1745 rad, about 67.3°.
            return new RawAngle(first.Value + value);
        }

        /// <summary>Implements the operator / for division between two <see cref="RawAngle"/> objects.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to interact with.</param>
        /// <returns>The divison factor (scale factor) between those angles.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static double operator /(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // This is a unit-free ratio of radians, so 90° / 45° gives 2. A zero second operand is
            // not checked and yields ±Infinity, or NaN when both are zero.
            return first.Value / second.Value;
        }

        /// <summary>Implements the operator / for division between a <see cref="RawAngle"/> value and a floating point value.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="value">The value to interact with.</param>
        /// <returns>A new <see cref="RawAngle"/> instance as a result of the angle divided by a value.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static RawAngle operator /(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            // Dividing by 0 gives ±Infinity (or NaN for 0 / 0). The constructor stores either as
            // NaN, so the result reports IsInvalid.
            return new RawAngle(first.Value / value);
        }

        /// <summary>Implements the operator == for determining whether one <see cref="RawAngle"/> object is equal to another <see cref="RawAngle"/> object.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to compare against.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the specified angle is equal to the current angle; otherwise, false.</returns>
        public static bool operator ==(RawAngle first, RawAngle second)
        {
            // This uses `is null` because `== null` inside this operator would call the operator
            // itself and recurse without end. The `== null` checks in the other operators resolve
            // to this overload and rely on it being null-safe.
            if (first is null && second is null)
            {
                return true;
            }

            if (first is null || second is null)
            {
                return false;
            }

            // Equality wraps around the circle and allows a tolerance (through Equals and
            // RelativeDifference). The ordering operators <, >, <= and >= compare raw radians
            // instead. So 0 and 2π compare equal here, yet 0 < 2π is still true.
            return first.Equals(second);
        }

        /// <summary>Implements the operator == for determining whether an angle instance is equal to a floating point number.</summary>
        /// <param name="first">The <see cref="RawAngle"/> to compare against.</param>
        /// <param name="value">The value to compare against.</param>
        /// <returns>true if the specified angle is equal to the current value; otherwise, false.</returns>
        public static bool operator ==(RawAngle first, double value)
        {
            // A null angle never equals a number; the matching != overload returns true for null.
            if (first is null)
            {
                return false;
            }

            // This compares raw radians using the MathPrecision tolerance, with no wrap-around.
            // The value is read as radians, never in first.Unit.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>Implements the operator &gt; for determining whether one <see cref="RawAngle"/> object is greater than another <see cref="RawAngle"/> object.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to compare against.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the current angle is greater than the specified angle; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static bool operator >(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // This compares raw radians with no wrap, so 350° (6.109 rad) is greater than 10°. If
            // either value is NaN, every ordering operator returns false.
            return first.Value > second.Value;
        }

        /// <summary>Implements the operator &gt; for determining whether an angle instance is greater than a floating point number.</summary>
        /// <param name="first">The <see cref="RawAngle"/> to compare against.</param>
        /// <param name="value">The value to compare against.</param>
        /// <returns>true if the current value is greater than the specified value; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static bool operator >(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            // The value is read as radians regardless of first.Unit. An angle created as 90°
            // compares 1.5708 against it.
            return first.Value > value;
        }

        /// <summary>Implements the operator &gt;= for determining whether one <see cref="RawAngle"/> object is greater or equal than another <see cref="RawAngle"/> object.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to compare against.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the current angle is greater than or equal to the specified angle; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static bool operator >=(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            return first.Value >= second.Value;
        }

        /// <summary>Implements the operator &gt;= for determining whether an angle instance is greater or equal than a floating point number.</summary>
        /// <param name="first">The <see cref="RawAngle"/> to compare against.</param>
        /// <param name="value">The value to compare against.</param>
        /// <returns>true if the current value is greater than or equal to the specified value; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static bool operator >=(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            return first.Value >= value;
        }

        /// <summary>Implements the operator != for determining whether one <see cref="RawAngle"/> object is not equal to another <see cref="RawAngle"/> object.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to compare against.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the specified angle is not equal to the current angle; otherwise, false.</returns>
        public static bool operator !=(RawAngle first, RawAngle second) => !(first == second);

        /// <summary>Implements the operator != for determining whether an angle instance is not equal to a floating point number.</summary>
        /// <param name="first">The <see cref="RawAngle"/> to compare against.</param>
        /// <param name="value">The value to compare against.</param>
        /// <returns>true if the specified angle is not equal to the current value; otherwise, false.</returns>
        public static bool operator !=(RawAngle first, double value)
        {
            if (first is null)
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>Implements the operator &lt; for determining whether one <see cref="RawAngle"/> object is less than another <see cref="RawAngle"/> object.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to compare against.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the current angle is less than the specified angle; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static bool operator <(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // This uses the same raw-radian rule as >: no tolerance and no wrap.
            return first.Value < second.Value;
        }

        /// <summary>Implements the operator &lt; for determining whether an angle instance is less than a floating point number.</summary>
        /// <param name="first">The <see cref="RawAngle"/> to compare against.</param>
        /// <param name="value">The value to compare against.</param>
        /// <returns>true if the current value is less than the specified value; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static bool operator <(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            return first.Value < value;
        }

        /// <summary>Implements the operator &lt;= for determining whether one <see cref="RawAngle"/> object is less or equal than another <see cref="RawAngle"/> object.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to compare against.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the current angle is less than or equal to the specified angle; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static bool operator <=(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            return first.Value <= second.Value;
        }

        /// <summary>Implements the operator &lt;= for determining whether an angle instance is less or equal than a floating point number.</summary>
        /// <param name="first">The <see cref="RawAngle"/> to compare against.</param>
        /// <param name="value">The value to compare against.</param>
        /// <returns>true if the current value is less than or equal to the specified value; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static bool operator <=(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            return first.Value <= value;
        }

        /// <summary>Implements the operator * for multiplication between a <see cref="RawAngle"/> value and a floating point value.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="value">The value to interact with.</param>
        /// <returns>A new <see cref="RawAngle"/> instance as a result of angle multiplicated with the specified value.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static RawAngle operator *(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            // A product that overflows to infinity is stored as NaN in the same way, so the result
            // reports IsInvalid.
            return new RawAngle(first.Value * value);
        }

        /// <summary>Implements the operator - for subtraction between two <see cref="RawAngle"/> objects.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of subtraction could be negative and therefore not in the range of [0, 360).</remarks>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to interact with.</param>
        /// <returns>A new <see cref="RawAngle"/> instance as a result of the first angle subtracted with the second angle.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static RawAngle operator -(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // The result is not wrapped: 10° − 350° gives −5.934 rad (−340°), not 20°.
            // RelativeDifference gives the shortest separation.
            return new RawAngle(first.Value - second.Value);
        }

        /// <summary>Implements the operator - for subtraction between a <see cref="RawAngle"/> value and a floating point value.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of subtraction could be negative and therefore not in the range of [0, 360).</remarks>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="value">The value to interact with.</param>
        /// <returns>A new <see cref="RawAngle"/> instance as a result of the angle subtracted with the value.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified argument first is null.</exception>
        public static RawAngle operator -(RawAngle first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            // The value is subtracted as radians, whatever first.Unit is.
            return new RawAngle(first.Value - value);
        }

        #endregion

        #region Static methods

        /// <summary>Adds one angle to another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of addition could be over 360 degree / 2*Pi / 400 gon and therefore not in the range of [0, 360).</remarks>
        /// <param name="first">The first angle to interact with in radians.</param>
        /// <param name="second">The second angle to interact with in radians.</param>
        /// <returns>The addition of <paramref name="first"/> and <paramref name="second"/> in radians.</returns>
        public static double Add(double first, double second) => (new RawAngle(first) + new RawAngle(second)).Value;

        /// <summary>Calculates the mean angle value of two angles.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to interact with.</param>
        /// <returns>The mean <see cref="RawAngle"/> value of <paramref name="first"/> and <paramref name="second"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static RawAngle Mean(RawAngle first, RawAngle second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // Unit vectors are averaged instead of raw numbers so the wrap at 0 / 2π does not
            // distort the result. Example: 350° and 10° give y = 0 and x ≈ 1.97, hence 0°, whereas
            // (a + b) / 2 would give 180°.
            var y = System.Math.Sin(first.Value) + System.Math.Sin(second.Value);
            var x = System.Math.Cos(first.Value) + System.Math.Cos(second.Value);
            // Atan2 returns a value in [−π, π], so the mean is not in [0, 2π). For example, 270°
            // and 270° give −π/2. When the vectors cancel, as for 0 and π, x is 0 and y is only
            // rounding residue (about 1.2e-16), so the result comes out near π/2 with no meaning.
            // The result's Unit is Radians.
            return new RawAngle(System.Math.Atan2(y, x));
        }

        /// <summary>Calculates the mean angle value of two angles.</summary>
        /// <param name="first">The first angle to interact with in radians.</param>
        /// <param name="second">The second angle to interact with in radians.</param>
        /// <returns>The mean angle of the two angels <paramref name="first"/> and <paramref name="second"/>.</returns>
        public static double Mean(double first, double second) => Mean(new RawAngle(first), new RawAngle(second)).Value;

        /// <summary>Computes the mean angle of a collection of angles.</summary>
        /// <param name="angles">The angles to the interact with.</param>
        /// <returns>The computed <see cref="RawAngle"/> value of the specified angels.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the collection <paramref name="angles"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown if the collection <paramref name="angles"/> is empty.</exception>
        public static RawAngle Mean(ICollection<RawAngle> angles)
        {
            if (angles == null)
            {
                throw new ArgumentNullException(nameof(angles));
            }

            // An empty collection would leave x = y = 0, and Atan2(0, 0) returns 0, which cannot
            // be told apart from a real mean of 0. The exception prevents that.
            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", nameof(angles));
            }

            double y = 0;
            double x = 0;
            foreach (var item in angles)
            {
                // Elements are not checked; a null entry throws NullReferenceException at this
                // point.
                y += System.Math.Sin(item.Value);
                x += System.Math.Cos(item.Value);
            }

            return new RawAngle(System.Math.Atan2(y, x));
        }

        /// <summary>Computes the mean angle of a collection of angles.</summary>
        /// <param name="angles">The angles to the interact with.</param>
        /// <returns>The mean value of the angles <paramref name="angles"/> in radians.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the collection <paramref name="angles"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown if the collection <paramref name="angles"/> is empty.</exception>
        public static double Mean(ICollection<double> angles)
        {
            if (angles == null)
            {
                throw new ArgumentNullException(nameof(angles));
            }

            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", nameof(angles));
            }

            double y = 0;
            double x = 0;
            foreach (var item in angles)
            {
                y += System.Math.Sin(item);
                x += System.Math.Cos(item);
            }

            // Wrapping the Atan2 result in RawAngle leaves it unchanged, so the returned radians
            // stay in [−π, π].
            return new RawAngle(System.Math.Atan2(y, x)).Value;
        }

        /// <summary>Gets the relative difference between angle <paramref name="first"/> and <paramref name="second"/> in radians.</summary>
        /// <param name="first">The first angle to interact with.</param>
        /// <param name="second">The second angle to interact with.</param>
        /// <returns>The relative difference between angle <paramref name="first"/> and <paramref name="second"/> in radians.</returns>
        /// <seealso href="https://stackoverflow.com/questions/28036652/finding-the-shortest-distance-between-two-angles"/>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static double RelativeDifference(RawAngle first, RawAngle second)
        {
            // The subtraction throws ArgumentNullException for a null argument, which is where the
            // documented exception comes from.
            var difference = System.Math.Abs((first - second).Value);
            // This folds the absolute difference d onto the circle. For d in [0, 2π] the result is
            // min(d, 2π − d). Example: 350° and 10° give d = 340°, then 180° − |340° − 180°| =
            // 20°. The result stays in [0, π] only while d ≤ 2π; for d = 3π it is −π.
            return System.Math.PI - System.Math.Abs(difference - System.Math.PI);
        }

        /// <summary>Subtracts one angle from another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of subtraction could be negative and therefore not in the range of [0, 360).</remarks>
        /// <param name="first">The first angle to interact with in radians.</param>
        /// <param name="second">The second angle to interact with in radians.</param>
        /// <returns>The difference of <paramref name="first"/> minus <paramref name="second"/> in radians.</returns>
        public static double Subtract(double first, double second) => (new RawAngle(first) - new RawAngle(second)).Value;

        /// <summary>Converts the given <paramref name="value"/> with its specified <paramref name="unit"/> using the specified number of digits after the decimal point into its equivalent string representation.</summary>
        /// <param name="value">The value to interact with.</param>
        /// <param name="unit">The unit of the <paramref name="value"/> argument.</param>
        /// <param name="precision">The number of digits after the decimal point.</param>
        /// <returns>The string representation of the given value in its unit using the specified precision.</returns>
        public static string ToString(double value, AngularUnit unit, int precision) => new RawAngle(value).ToString(unit, precision);

        /// <summary>Converts the given <paramref name="value"/> with its specified <paramref name="unit"/> using the specified number of digits after the decimal point into its equivalent string representation.</summary>
        /// <param name="value">The value to interact with.</param>
        /// <param name="unit">The unit of the <paramref name="value"/> argument.</param>
        /// <param name="precision">The number of digits after the decimal point.</param>
        /// <param name="showAbbreviation">Flag to show abbreviation.</param>
        /// <returns>The string representation of the given value in its unit using the specified precision.</returns>
        public static string ToString(
            double value,
            AngularUnit unit,
            int precision,
            bool showAbbreviation) => new RawAngle(value).ToString(unit, precision, showAbbreviation);

        /// <summary>Converts the given <paramref name="value"/> with its specified <paramref name="unit"/> using the specified number of digits after the decimal point into its equivalent string representation.</summary>
        /// <param name="value">The value to interact with.</param>
        /// <param name="unit">The unit of the <paramref name="value"/> argument.</param>
        /// <param name="precision">The number of digits after the decimal point.</param>
        /// <param name="showAbbreviation">Flag to show abbreviation.</param>
        /// <param name="numberFormat">The number format to be used for the string representation.</param>
        /// <returns>The string representation of the given value in its unit using the specified precision.</returns>
        public static string ToString(
            double value,
            AngularUnit unit,
            int precision,
            bool showAbbreviation,
            MathNumberFormat numberFormat) => new RawAngle(value).ToString(unit, precision, showAbbreviation, numberFormat);

        /// <summary>Converts the specified <see cref="RawAngle"/> instance value from its internal representation into the specified unit.</summary>
        /// <param name="value">The value to interact with.</param>
        /// <param name="unit">The unit to convert to.</param>
        /// <returns>The specified <see cref="RawAngle"/> instance value of the specified unit.</returns>
        public static double ToUnit(double value, AngularUnit unit)
        {
            // This check runs before the switch, so NaN or infinite input returns NaN even for an
            // unsupported unit instead of throwing.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case AngularUnit.Radians:
                    return value;
                case AngularUnit.Grads:
                    // The factor is 200/π gon per radian, so π rad gives 200.
                    return value * 63.66197723675813;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    // The factor is 180/π degrees per radian, so π/2 rad gives 90.
                    return value * 57.29577951308232;
                case AngularUnit.DecimalDMS:
                    return Conversion.RadToDecimalDMS(value);
                case AngularUnit.MilNato:
                    // The factor is 3200/π per radian, so a full turn of 2π rad gives 6400.
                    return value * 1018.5916357881301;
                case AngularUnit.MilWarsawPact:
                    // The factor is 3000/π per radian, so a full turn of 2π rad gives 6000.
                    return value * 954.9296585513721;
            }

            // Execution reaches here for Undefined and for any enum value outside the listed
            // cases, including integers cast to AngularUnit.
            throw new ArgumentException("Angular unit not specified", nameof(unit));
        }

        /// <summary>Converts the given <paramref name="value"/> from its specified unit into its radians as a floating point Rad value.</summary>
        /// <param name="value">The value to interact with.</param>
        /// <param name="unit">The unit specified with <paramref name="value"/>.</param>
        /// <returns>The floating point radians based rad value.</returns>
        public static double ToValue(double value, AngularUnit unit)
        {
            // Infinity is also mapped to NaN, so callers have a single invalid marker. Because the
            // check runs before the switch, an unsupported unit with NaN input does not throw.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case AngularUnit.Radians:
                    return value;
                case AngularUnit.Grads:
                    // The factor is π/200. The literal has more digits than a double can hold, and
                    // the extra ones have no effect. Each factor here must stay the reciprocal of
                    // its ToUnit counterpart, or a round trip through both will drift.
                    return value * 0.015707963267948966192313216916398;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return value * 0.017453292519943295769236907684886;
                case AngularUnit.DecimalDMS:
                    // The packed DMS number is first unpacked to decimal degrees, then scaled by
                    // π/180.
                    return Conversion.DecimalDmsToDeg(value) * 0.017453292519943295769236907684886;
                case AngularUnit.MilNato:
                    // The factor is π/3200, the reciprocal of the MilNato factor in ToUnit.
                    return value * 0.00098174770424681037;
                case AngularUnit.MilWarsawPact:
                    // The factor is π/3000, the reciprocal of the MilWarsawPact factor in ToUnit.
                    return value * 0.0010471975511965976;
            }

            throw new ArgumentException("Angular unit not specified", nameof(unit));
        }

        /// <summary>Converts the string representation of a number to its <see cref="RawAngle"/> equivalent.</summary>
        /// <remarks>The <paramref name="dmsKind"/> decides how to parse the string. The <paramref name="dmsKind"/> has an impact: if <see cref="DMSKind.Undefined"/>, the string is parsed in accordance to its angular unit value (Grad, DecimalDegree, DD.MM.SS...). If otherwise, the values parsed as abbreviated decimal dms string input (e.g. 12.3045), independent of any unit string, e.g. if value gon is given.</remarks>
        /// <param name="value">The string representation of a number.</param>
        /// <param name="dmsKind">The specific format of the dms.</param>
        /// <param name="angle">The angle value in radian.</param>
        /// <returns>true if the <paramref name="value"/> is parsed successfully; otherwise, false.</returns>
        public static bool TryParse(string value, DMSKind dmsKind, out double angle) => TryParse(value, dmsKind, null, out angle);

        /// <summary>Converts the string representation of a number to its <see cref="RawAngle"/> equivalent.</summary>
        /// <remarks>The <paramref name="dmsKind"/> decides how to parse the string. The <paramref name="dmsKind"/> has an impact: if <see cref="DMSKind.Undefined"/>, the string is parsed in accordance to its angular unit value (Grad, DecimalDegree, DD.MM.SS...). If otherwise, the values parsed as abbreviated decimal dms string input (e.g. 12.3045), independent of any unit string, e.g. if value gon is given.</remarks>
        /// <param name="value">The string representation of a number.</param>
        /// <param name="dmsKind">The specific format of the dms.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <param name="angle">The angle value in radian.</param>
        /// <returns>true if the <paramref name="value"/> is parsed successfully; otherwise, false.</returns>
        /// <exception cref="NotSupportedException">Thrown if the specified <see cref="DMSKind"/> is not supported.</exception>
        public static bool TryParse(string value, DMSKind dmsKind, IFormatProvider formatProvider, out double angle)
        {
            // The out parameter is set before any return, so every false result leaves NaN behind,
            // matching IsInvalid.
            angle = double.NaN;
            // Only null and "" stop here; whitespace-only text is still passed on to the parser.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return Parser.TryParseRawAngle(value, dmsKind, formatProvider, out angle);
        }

        /// <summary>Checks the string input agains a known list of angular unit standards.</summary>
        /// <param name="str">The string to check.</param>
        /// <returns>The appropiate <see cref="AngularUnit"/> reference value, or <see cref="AngularUnit.Undefined"/> if no match has been found.</returns>
        public static AngularUnit UnitFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return AngularUnit.Undefined;
            }

            // Trimming and ToUpperInvariant make the match insensitive to case and padding and
            // independent of the current culture. Under Turkish casing, for instance, "radians"
            // would not upper-case to "RADIANS".
            switch (str.Trim().ToUpperInvariant())
            {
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

                // Plain "MIL" and "MILS" mean NATO mils. No text here yields MilWarsawPact, and
                // "DEGREES" without "DECIMAL" yields Undefined.
                case "MIL":
                case "MILS":
                    return AngularUnit.MilNato;

                // The constructors and ToValue throw for Undefined, so callers must check the
                // result before building an angle from it.
                default:
                    return AngularUnit.Undefined;
            }
        }

        /// <summary>Calculates the weighted mean angle value of two angles.</summary>
        /// <param name="first">The first <see cref="RawAngle"/> to interact with.</param>
        /// <param name="second">The second <see cref="RawAngle"/> to interact with.</param>
        /// <param name="weightFirst">The weight value of the first angle <paramref name="first"/>.</param>
        /// <param name="weightSecond">The weight value of the second angle <paramref name="second"/>.</param>
        /// <returns>The mean <see cref="RawAngle"/> value of <paramref name="first"/> and <paramref name="second"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the specified arguments are null.</exception>
        public static RawAngle WeightedMean(RawAngle first, RawAngle second, double weightFirst, double weightSecond)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            // Weights scale each unit vector. They need not sum to 1, because Atan2 ignores a
            // common factor: weights 1 and 3 act like 0.25 and 0.75. Example: 0° with weight 1 and
            // 90° with weight 3 give y = 3 and x = 1, so about 71.57°, not the linear 67.5°. A
            // negative weight turns its vector round by 180°, and two zero weights give Atan2(0,
            // 0) = 0.
            var y = System.Math.Sin(first.Value) * weightFirst + System.Math.Sin(second.Value) * weightSecond;
            var x = System.Math.Cos(first.Value) * weightFirst + System.Math.Cos(second.Value) * weightSecond;
            return new RawAngle(System.Math.Atan2(y, x));
        }

        /// <summary>Calculates the weighted mean angle value of two angles.</summary>
        /// <param name="first">The first angle <paramref name="first"/> in radians to interact with.</param>
        /// <param name="second">The second angle <paramref name="second"/> in radians to interact with.</param>
        /// <param name="weightFirst">The weight value of the first angle <paramref name="first"/>.</param>
        /// <param name="weightSecond">The weight value of the second angle <paramref name="second"/>.</param>
        /// <returns>The mean angle in radians of the angles <paramref name="first"/> and <paramref name="second"/>.</returns>
        public static double WeightedMean(double first, double second, double weightFirst, double weightSecond) =>
            WeightedMean(new RawAngle(first), new RawAngle(second), weightFirst, weightSecond).Value;

        /// <summary>Computes the weighted mean angle of a collection of angles and a collection of corresponding weights.</summary>
        /// <param name="angles">The angles to the interact with.</param>
        /// <param name="weights">The weights for the respective angles.</param>
        /// <returns>The computed <see cref="RawAngle"/> value of the specified angels and weights.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the arguments <paramref name="angles"/> or <paramref name="weights"/> are null.</exception>
        /// <exception cref="ArgumentException">Thrown if the collections <paramref name="angles"/> or <paramref name="weights"/> are empty or differ in size.</exception>
        public static RawAngle WeightedMean(ICollection<RawAngle> angles, IList<double> weights)
        {
            if (angles == null)
            {
                throw new ArgumentNullException(nameof(angles));
            }

            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", nameof(angles));
            }

            if (weights == null)
            {
                throw new ArgumentNullException(nameof(weights));
            }

            if (weights.Count == 0)
            {
                throw new ArgumentException("Empty list", nameof(weights));
            }

            // Equal counts are what keep weights[idx++] inside the list in the loop below. The
            // message carries no parameter name because either argument may be the cause.
            if (angles.Count != weights.Count)
            {
                throw new ArgumentException("The number of angles must be equal with the number of specified weights");
            }

            double y = 0;
            double x = 0;
            int idx = 0;
            foreach (var item in angles)
            {
                // This pairs the n-th angle in enumeration order with weights[n]. Angles is only
                // enumerated, since ICollection has no indexer, while weights must be indexable.
                // For a collection without a fixed order, the pairing follows whatever order it
                // enumerates in.
                var weight = weights[idx++];
                y += System.Math.Sin(item.Value) * weight;
                x += System.Math.Cos(item.Value) * weight;
            }

            // As with Mean, the result is in [−π, π] with Unit Radians.
            return new RawAngle(System.Math.Atan2(y, x));
        }

        /// <summary>Computes the weighted mean angle of a collection of angles and a collection of corresponding weights.</summary>
        /// <param name="angles">The angles to the interact with.</param>
        /// <param name="weights">The weights for the respetive angles.</param>
        /// <returns>The mean value in radians of <paramref name="angles"/> and <paramref name="weights"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the arguments <paramref name="angles"/> or <paramref name="weights"/> are null.</exception>
        /// <exception cref="ArgumentException">Thrown if the collections <paramref name="angles"/> or <paramref name="weights"/> are empty or differ in size.</exception>
        public static double WeightedMean(ICollection<double> angles, IList<double> weights)
        {
            if (angles == null)
            {
                throw new ArgumentNullException(nameof(angles));
            }

            if (angles.Count == 0)
            {
                throw new ArgumentException("Empty list", nameof(angles));
            }

            if (weights == null)
            {
                throw new ArgumentNullException(nameof(weights));
            }

            if (weights.Count == 0)
            {
                throw new ArgumentException("Empty list", nameof(weights));
            }

            if (angles.Count != weights.Count)
            {
                throw new ArgumentException("The number of angles must be equal with the number of specified weights");
            }

            double y = 0;
            double x = 0;
            int idx = 0;
            foreach (var item in angles)
            {
                // The same pairing rule applies: the n-th enumerated angle takes weights[n].
                var weight = weights[idx++];
                y += System.Math.Sin(item) * weight;
                x += System.Math.Cos(item) * weight;
            }

            // The Atan2 result passes through unchanged, in [−π, π].
            return new RawAngle(System.Math.Atan2(y, x)).Value;
        }

        #endregion

        #region Methods

        /// <summary>Adds one angle to another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of addition could be over 360 degree / 2*Pi / 400 gon and therefore not in the range of [0, 360).</remarks>
        /// <param name="angle">The angle to add.</param>
        /// <returns>The sum of the two angles values.</returns>
        public RawAngle Add(RawAngle angle) => this + angle;

        /// <summary>Adds one angle to another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of addition could be over 360 degree / 2*Pi / 400 gon and therefore not in the range of [0, 360).</remarks>
        /// <param name="angle">The angle to add in radians.</param>
        /// <returns>The sum of the two angles values.</returns>
        public RawAngle Add(double angle) => this + angle;

        /// <summary>Adds one angle to another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of addition could be over 360 degree / 2*Pi / 400 gon and therefore not in the range of [0, 360).</remarks>
        /// <param name="angle">The angle to add.</param>
        /// <param name="unit">The angular unit of the angle to interact with.</param>
        /// <returns>The sum of the two angles values.</returns>
        public RawAngle Add(double angle, AngularUnit unit) => this.Add(new RawAngle(angle, unit));

        /// <summary>Compares this instance to a <see cref="RawAngle"/> and returns an indication of their relative values.</summary>
        /// <param name="other">The <see cref="RawAngle"/> value to compare against.</param>
        /// <returns>A signed integer that indicates the relative values of this instance and <paramref name="other"/>.
        /// The return code is less than zero if this instance is less than <paramref name="other"/>.
        /// The return code is zero if this instance is equal to <paramref name="other"/>.
        /// The return code is greater than zero if this instance is greater than <paramref name="other"/>. </returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="other"/> is null.</exception>
        public int CompareTo(RawAngle other)
        {
            // `== null` resolves to the null-safe tolerant operator, so this check cannot recurse.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // This compares raw radians with no tolerance and no wrap, so it can return nonzero
            // for angles that Equals reports as equal (0 and 2π). double.CompareTo orders NaN
            // below every number and equal to NaN, which keeps sorting consistent where < and >
            // would both be false.
            return this.Value.CompareTo(other.Value);
        }

        /// <summary>Compares this instance to a floating point number and returns an indication of their relative values.</summary>
        /// <param name="item">A floating point number in its radians value to to compare against.</param>
        /// <returns>A signed integer that indicates the relative values of this instance and <paramref name="item"/>.
        /// The return code is less than zero if this instance is less than <paramref name="item"/>.
        /// The return code is zero if this instance is equal to <paramref name="item"/>.
        /// The return code is greater than zero if this instance is greater than <paramref name="item"/>. </returns>
        public int CompareTo(double item) => this.Value.CompareTo(item);

        /// <summary>Compares this instance to a floating point number and returns an indication of their relative values.</summary>
        /// <param name="item">A floating point number to compare against.</param>
        /// <param name="unit">The floating point <paramref name="item"/>'s unit.</param>
        /// <returns>A signed integer that indicates the relative values of this instance and <paramref name="item"/>.
        /// The return code is less than zero if this instance is less than <paramref name="item"/>.
        /// The return code is zero if this instance is equal to <paramref name="item"/>.
        /// The return code is greater than zero if this instance is greater than <paramref name="item"/>. </returns>
        public int CompareTo(double item, AngularUnit unit) => this.CompareTo(new RawAngle(item, unit));

        /// <summary>Compares this instance to an object and returns an indication of relative values.</summary>
        /// <param name="value">The <see cref="RawAngle"/> to compare against.</param>
        /// <returns>A signed integer that indicates the relative values of this instance and <paramref name="value"/>:
        /// less than zero if this instance is less than value,
        /// zero if this instance is equal to value,
        /// greater than zero if this instance is greater than value.</returns>
        public int CompareTo(object value) => this.CompareTo((RawAngle)value);

        /// <summary>Converts the <see cref="RawAngle"/> instance value from its internal representation into the specified unit.</summary>
        /// <param name="unit">The angular unit to convert to.</param>
        /// <returns>The <see cref="RawAngle"/> instance value of the specified unit.</returns>
        public double ConvertTo(AngularUnit unit)
        {
            // Unlike ToString, an unsupported unit throws here rather than falling back to
            // radians.
            switch (unit)
            {
                case AngularUnit.Radians:
                    return this.Value;
                case AngularUnit.Grads:
                    return this.Grads;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return this.DecimalDegrees;
                case AngularUnit.DecimalDMS:
                    return this.DecimalDms;
                case AngularUnit.MilNato:
                    return this.MilNato;
                case AngularUnit.MilWarsawPact:
                    return this.MilWarsawPact;
            }

            throw new ArgumentException("Angular unit not specified", nameof(unit));
        }

        /// <summary>Divides a <see cref="RawAngle"/> value with another angle and returns the resulting division value.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.</remarks>
        /// <param name="angle">The angle to div by.</param>
        /// <returns>The scale factor (division). </returns>
        public double Divide(RawAngle angle) => this / angle;

        /// <summary>Divides a <see cref="RawAngle"/> value with another floating point value and returns the resulting division value.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.</remarks>
        /// <param name="value">The divisor to divide by.</param>
        /// <returns>The angle instance that is the quotient of the angle divided by the specified value.</returns>
        public RawAngle Divide(double value) => this / value;

        /// <summary>Divides a <see cref="RawAngle"/> value with another angle and returns the resulting division value.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.</remarks>
        /// <param name="angle">The angle to div by.</param>
        /// <param name="unit">The unit of the angle to div by.</param>
        /// <returns>The scale factor (division). </returns>
        public double Divide(double angle, AngularUnit unit) => this.Divide(new RawAngle(angle, unit));

        /// <summary>Determines whether the specified <see cref="RawAngle"/> object is approximately equal to the current <see cref="RawAngle"/> in its precision (8 digits).</summary>
        /// <remarks>Do not use the precision given in this overload in serial calculations because it might cause incorrectly parallel-running computations.</remarks>
        /// <param name="other">The other <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the angle is equal to the other angle; otherwise, false.</returns>
        /// <seealso href="https://stackoverflow.com/questions/4915462/how-should-i-do-floating-point-comparison"/>
        public bool Equals(RawAngle other) => !(other is null) && MathPrecision.AlmostZero(RelativeDifference(this, other));

        /// <summary>Determines whether the specified <see cref="RawAngle"/> object is approximately equal to the current <see cref="RawAngle"/> within the given tolerance.</summary>
        /// <remarks>Do not use the precision given in this overload in serial calculations because it might cause incorrectly parallel-running computations.</remarks>
        /// <param name="angle">The other <see cref="RawAngle"/> to compare against.</param>
        /// <param name="tolerance">The angular tolerance in radians to compare against.</param>
        /// <returns>true if the angle is equal to the other angle; otherwise, false.</returns>
        /// <seealso href="https://stackoverflow.com/questions/4915462/how-should-i-do-floating-point-comparison"/>
        public bool Equals(RawAngle angle, double tolerance) => MathPrecision.AlmostZero(RelativeDifference(this, angle), tolerance);

        /// <summary>Determines whether the specified <see cref="object"/> is equal to the current <see cref="RawAngle"/>.</summary>
        /// <param name="obj">The other <see cref="object"/> to compare against.</param>
        /// <returns>true if the angle is equal to the other object; otherwise, false.</returns>
        /// <seealso href="https://stackoverflow.com/questions/4915462/how-should-i-do-floating-point-comparison"/>
        public override bool Equals(object obj) => this.Equals(obj as RawAngle);

        /// <summary>Gets the hash code for the <see cref="RawAngle"/> instance.</summary>
        /// <remarks>For equality purpose the approximately radians value for this instance is taken as hash code.</remarks>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode() => MathPrecision.GetHashCodeWithError(this.Value);

        /// <summary>Indicates whether this angle is larger or equal than the specified <see cref="RawAngle"/>.</summary>
        /// <param name="angle">The other <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the angle is larger or equal than the other angle; otherwise, false.</returns>
        public bool IsLargerOrEqualTo(RawAngle angle) => this >= angle;

        /// <summary>Indicates whether this angle is larger or equal than the specified angle in radians.</summary>
        /// <param name="angle">The other angle in radians to compare against.</param>
        /// <returns>true if the angle is larger or equal than the other angle; otherwise, false.</returns>
        public bool IsLargerOrEqualTo(double angle) => this >= angle;

        /// <summary>Indicates whether this angle is larger or equal than the specified angle in the specified unit.</summary>
        /// <param name="angle">The other angle to compare against.</param>
        /// <param name="unit">The other angle's unit.</param>
        /// <returns>true if the angle is larger or equal than the other angle; otherwise, false.</returns>
        public bool IsLargerOrEqualTo(double angle, AngularUnit unit) => this.IsLargerOrEqualTo(new RawAngle(angle, unit));

        /// <summary>Indicates whether this angle is larger than the specified <see cref="RawAngle"/>.</summary>
        /// <param name="angle">The other <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the angle is larger than the other angle; otherwise, false.</returns>
        public bool IsLargerThan(RawAngle angle) => this > angle;

        /// <summary>Indicates whether this angle is larger than the specified angle in radians.</summary>
        /// <param name="angle">The other angle in radians to compare against.</param>
        /// <returns>true if the angle is larger than the other angle; otherwise, false.</returns>
        public bool IsLargerThan(double angle) => this > angle;

        /// <summary>Indicates whether this angle is larger than the specified angle in the specified unit.</summary>
        /// <param name="angle">The other angle to compare against.</param>
        /// <param name="unit">The other angle's unit.</param>
        /// <returns>true if the angle is larger than the other angle; otherwise, false.</returns>
        public bool IsLargerThan(double angle, AngularUnit unit) => this.IsLargerThan(new RawAngle(angle, unit));

        /// <summary>Indicates whether this angle is smaller or equal than the specified <see cref="RawAngle"/>.</summary>
        /// <param name="angle">The other <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the angle is smaller or equal than the other angle; otherwise, false.</returns>
        public bool IsSmallerOrEqualTo(RawAngle angle) => this <= angle;

        /// <summary>Indicates whether this angle is smaller or equal than the specified angle in radians.</summary>
        /// <param name="angle">The other angle in radians to compare against.</param>
        /// <returns>true if the angle is smaller or equal than the other angle; otherwise, false.</returns>
        public bool IsSmallerOrEqualTo(double angle) => this <= angle;

        /// <summary>Indicates whether this angle is smaller or equal than the specified angle in the specified unit.</summary>
        /// <param name="angle">The other angle to compare against.</param>
        /// <param name="unit">The other angle's unit.</param>
        /// <returns>true if the angle is smaller or equal than the other angle; otherwise, false.</returns>
        public bool IsSmallerOrEqualTo(double angle, AngularUnit unit) => this.IsSmallerOrEqualTo(new RawAngle(angle, unit));

        /// <summary>Indicates whether this angle is smaller than the specified <see cref="RawAngle"/>.</summary>
        /// <param name="angle">The other <see cref="RawAngle"/> to compare against.</param>
        /// <returns>true if the angle is smaller than the other angle; otherwise, false.</returns>
        public bool IsSmallerThan(RawAngle angle) => this < angle;

        /// <summary>Indicates whether this angle is smaller than the specified angle in radians.</summary>
        /// <param name="angle">The other angle in radians to compare against.</param>
        /// <returns>true if the angle is smaller than the other angle; otherwise, false.</returns>
        public bool IsSmallerThan(double angle) => this < angle;

        /// <summary>Indicates whether this angle is smaller than the specified angle in the specified unit.</summary>
        /// <param name="angle">The other angle to compare against.</param>
        /// <param name="unit">The other angle's unit.</param>
        /// <returns>true if the angle is smaller than the other angle; otherwise, false.</returns>
        public bool IsSmallerThan(double angle, AngularUnit unit) => this.IsSmallerThan(new RawAngle(angle, unit));

        /// <summary>Multiplicates a <see cref="RawAngle"/> value with a floating point value and returns the resulting multiplication value.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.</remarks>
        /// <param name="value">The multiplicator value.</param>
        /// <returns>The angle instance that is the multiplication of the angle by the specified value.</returns>
        public RawAngle Multiply(double value) => this * value;

        /// <summary>Subtracts one angle from another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of subtraction could be negative and therefore not in the range of [0, 360).</remarks>
        /// <param name="angle">The angle to subtract.</param>
        /// <returns>The difference of the two <see cref="RawAngle"/> values.</returns>
        public RawAngle Subtract(RawAngle angle) => this - angle;

        /// <summary>Subtracts one angle from another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of subtraction could be negative and therefore not in the range of [0, 360).</remarks>
        /// <param name="angle">The angle to subtract in radians.</param>
        /// <returns>The difference of the two angles values in radians.</returns>
        public RawAngle Subtract(double angle) => this - angle;

        /// <summary>Subtracts one angle from another angle.</summary>
        /// <remarks>The framework always normalize the angle values as specified by <see cref="RawAngle.Unit"/> into radians.
        /// The result of subtraction could be negative and therefore not in the range of [0, 360).</remarks>
        /// <param name="angle">The angle to subtract.</param>
        /// <param name="unit">The unit of the angle to subtract.</param>
        /// <returns>The difference in radians of the two angles values.</returns>
        public RawAngle Subtract(double angle, AngularUnit unit) => this.Subtract(new RawAngle(angle, unit));

        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <returns>The string representation of the value of this instance, consisting of the value and its unit.</returns>
        public override string ToString() => this.ToString(this.Unit);

        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <param name="unit">The angular unit to convert to.</param>
        /// <remarks>The precision is set to its default value (4).</remarks>
        /// <returns>The string representation of the value of this instance, consisting of the value and its unit.</returns>
        public string ToString(AngularUnit unit) => this.ToString(unit, 4);

        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <param name="unit">The angular unit to convert to.</param>
        /// <param name="precision">The number of digits after the decimal point.</param>
        /// <returns>The string representation of the value of this instance, consisting of the value and its unit.</returns>
        public string ToString(AngularUnit unit, int precision) => this.ToString(unit, precision, true);

        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <param name="unit">The angular unit to convert to.</param>
        /// <param name="precision">The number of digits after the decimal point.</param>
        /// <param name="showAbbreviation">Flag indicating if the unit should be shown as abbreviation or not.</param>
        /// <returns>The string representation of the value of this instance, consisting of the value and its unit.</returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation) => this.ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);

        /// <summary>Converts the value of this instance to its equivalent string representation.</summary>
        /// <param name="unit">The angular unit to convert to.</param>
        /// <param name="precision">The number of digits after the decimal point.</param>
        /// <param name="showAbbreviation">Flag indicating if the unit should be shown as abbreviation or not.</param>
        /// <param name="numberFormat">The number format to be used in the string representation.</param>
        /// <returns>The string representation of the value of this instance, consisting of the value and its unit.</returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            string str;
            string abbrev = null;
            // The output uses the requested unit, not this.Unit. ToString() passes this.Unit with
            // 4 decimals, so an arithmetic result, whose Unit is Radians, prints in radians even
            // when its operands were built in degrees.
            switch (unit)
            {
                case AngularUnit.Radians:
                    str = FastConvert.ToString(this.Value, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbrev = AbbreviationAngularUnitRadian;
                    }

                    break;

                case AngularUnit.Grads:
                    str = FastConvert.ToString(this.ConvertTo(AngularUnit.Grads), 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbrev = AbbreviationAngularUnitGon;
                    }

                    break;

                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    str = FastConvert.ToString(this.ConvertTo(AngularUnit.DecimalDegrees), 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbrev = Properties.Resources.Abbreviation_AngularUnit_Degree;
                    }

                    break;

                case AngularUnit.DecimalDMS:
                    // The precision is handed to DegToDms, so rounding to the shown digits happens
                    // there, before the fields are formatted.
                    Conversion.DegToDms(this.ConvertTo(AngularUnit.DecimalDegrees), precision, out var deg, out var min, out var sec, out var ssec);
                    // The DMS case returns early because its abbreviations sit between the fields
                    // instead of forming one suffix. The minus sign is taken from deg alone.
                    if (showAbbreviation)
                    {
                        return (deg < 0 ? "-" : string.Empty) + FastConvert.ToString(min, 0, numberFormat) + AbbreviationAngularUnitDMSDegree + FastConvert.ToString(sec, 2, numberFormat) + AbbreviationAngularUnitDMSMinutes + FastConvert.ToString(ssec, 2, precision, numberFormat) + Properties.Resources.Abbreviation_AngularUnit_Seconds;
                    }

                    return (deg < 0 ? "-" : string.Empty) + FastConvert.ToString(min, 0, numberFormat) + " " + FastConvert.ToString(sec, 2, numberFormat) + " " + FastConvert.ToString(ssec, 2, precision, numberFormat);

                case AngularUnit.MilNato:
                    str = FastConvert.ToString(this.MilNato, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbrev = AbbreviationAngularUnitMilNato;
                    }

                    break;

                case AngularUnit.MilWarsawPact:
                    str = FastConvert.ToString(this.MilWarsawPact, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbrev = AbbreviationAngularUnitMilWarsawPact;
                    }

                    break;

                default:
                    // Undefined and unlisted units print radians with the radian abbreviation
                    // instead of throwing as ConvertTo does.
                    str = FastConvert.ToString(this.Value, 0, precision, numberFormat);
                    if (showAbbreviation)
                    {
                        abbrev = AbbreviationAngularUnitRadian;
                    }

                    break;
            }

            if (!showAbbreviation)
            {
                return str;
            }

            return str + abbrev;
        }

        #endregion

        #region Utility

        /// <summary>
        /// Suffix units get a leading space, so output reads as value, space, unit. The DMS
        /// separators below instead get a trailing space so the next field follows after a gap. All
        /// six strings are built once, when the type is initialized. The degree and seconds texts
        /// used directly in ToString are looked up on each call.
        /// </summary>
        private static readonly string AbbreviationAngularUnitRadian = " " + Properties.Resources.Abbreviation_AngularUnit_Radian;
        private static readonly string AbbreviationAngularUnitGon = " " + Properties.Resources.Abbreviation_AngularUnit_Gon;
        private static readonly string AbbreviationAngularUnitDMSDegree = Properties.Resources.Abbreviation_AngularUnit_Degree + " ";
        private static readonly string AbbreviationAngularUnitDMSMinutes = Properties.Resources.Abbreviation_AngularUnit_Minutes + " ";
        private static readonly string AbbreviationAngularUnitMilNato = " " + Properties.Resources.Abbreviation_AngularUnit_MilNato;
        private static readonly string AbbreviationAngularUnitMilWarsawPact = " " + Properties.Resources.Abbreviation_AngularUnit_MilWarsawPact;

        private double ToDecimalDdMmSs() => Conversion.RadToDecimalDMS(this.Value);

        /// <summary>
        /// These are the same factors as in ToUnit and must change together with them. There is no
        /// NaN guard here, but NaN carries through the multiplication unchanged.
        /// </summary>
        private double ToDecimalDegrees() => this.Value * 57.29577951308232;

        private double ToGrads() => this.Value * 63.66197723675813;

        private double ToMilNato() => this.Value * 1018.5916357881301;

        private double ToMilWarsawPact() => this.Value * 954.9296585513721;

        /// <summary>Stores the value and the corresponding unit in a normalized radians manner.</summary>
        /// <param name="value">The value to store.</param>
        /// <param name="unit">The unit of the <paramref name="value"/>.</param>
        private void ToRadians(double value, AngularUnit unit)
        {
            // Every constructor and every unit property setter ends up here, so Unit always names
            // the unit of the most recent write. Unit is assigned before the conversion. If
            // ToValue throws, Unit already holds the rejected unit while angleValue keeps its
            // previous radians.
            this.Unit = unit;
            this.angleValue = ToValue(value, unit);
        }

        #endregion
    }
}
