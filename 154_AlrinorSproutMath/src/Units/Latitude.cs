using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math.Properties;

namespace Alrinor.Sprout.Math.Units
{
    using Math = System.Math;

    /// <summary>
    /// Defines a latitude component, expressed in different units and hemispheres.
    /// </summary>
    public sealed class Latitude : IEquatable<Latitude>, IComparable<Latitude>
    {
        #region Fields

        /// <summary>
        /// The DMS abbreviations carry a trailing space because each separates one field from the
        /// next. The gon and radian ones carry a leading space because they follow the number.
        /// </summary>
        private static readonly string AbbreviationAngularUnitDMSDegree = Resources.Abbreviation_AngularUnit_Degree + " ";

        private static readonly string AbbreviationAngularUnitDMSMinutes = Resources.Abbreviation_AngularUnit_Minutes + " ";

        private static readonly string AbbreviationAngularUnitDMSSeconds = Resources.Abbreviation_AngularUnit_Seconds + " ";

        private static readonly string AbbreviationAngularUnitGon = " " + Resources.Abbreviation_AngularUnit_Gon;

        private static readonly string AbbreviationAngularUnitRadian = " " + Resources.Abbreviation_AngularUnit_Radian;

        /// <summary>
        /// The equator latitude
        /// </summary>
        private static readonly Latitude EquatorLatitude = new Latitude(((double)0).ToLatitude(AngularUnit.DecimalDegrees));

        // ReSharper disable once InconsistentNaming

        /// <summary>
        /// Represents an invalid latitude value.
        /// </summary>
        private static readonly Latitude InvalidLatitude = new Latitude(double.NaN);

        /// <summary>
        /// The maximum latitude
        /// </summary>
        private static readonly Latitude MaximumLatitude = new Latitude((90.0).ToLatitude(AngularUnit.DecimalDegrees));

        /// <summary>
        /// The minimum latitude
        /// </summary>
        private static readonly Latitude MinimumLatitude = new Latitude(-(90.0).ToLatitude(AngularUnit.DecimalDegrees));

        /// <summary>
        /// The north pole latitude
        /// </summary>
        private static readonly Latitude NorthPoleLatitude = new Latitude((90.0).ToLatitude(AngularUnit.DecimalDegrees));

        /// <summary>
        /// The south pole latitude
        /// </summary>
        private static readonly Latitude SouthPoleLatitude = new Latitude(-(90.0).ToLatitude(AngularUnit.DecimalDegrees));

        /// <summary>
        /// The tropic of cancer latitude
        /// </summary>
        private static readonly Latitude TropicOfCancerLatitude = new Latitude(23.5.ToLatitude(AngularUnit.DecimalDegrees));

        /// <summary>
        /// The tropic of capricorn latitude
        /// </summary>
        private static readonly Latitude TropicOfCapricornLatitude = new Latitude(-23.5.ToLatitude(AngularUnit.DecimalDegrees));

        /// <summary>
        /// Holds radians. Every assignment goes through ToValue, so it is either NaN or an input
        /// clamped to the latitude range of its unit.
        /// </summary>
        private double latitudeValue;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Latitude class.
        /// </summary>
        /// <param name="value">
        /// latitude value, given in radians.
        /// </param>
        public Latitude(double value)
        {
            // Unit becomes Radians and the value is clamped, so new Latitude(2.0).Value is π/2.
            ToRadians(value, AngularUnit.Radians);
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class.
        /// </summary>
        /// <param name="value">
        /// latitude value.
        /// </param>
        /// <param name="unit">
        /// angular unit of the latitude value.
        /// </param>
        public Latitude(double value, AngularUnit unit)
        {
            // Unit keeps the passed unit even when the value is clamped. For example, 120
            // DecimalDegrees is stored as π/2 with Unit DecimalDegrees.
            ToRadians(value, unit);
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class.
        /// </summary>
        /// <param name="value">
        /// latitude value.
        /// </param>
        /// <param name="unit">
        /// angular unit of the latitude value.
        /// </param>
        public Latitude(int value, AngularUnit unit)
        {
            ToRadians(value, unit);
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class as a DMS representation
        /// </summary>
        /// <param name="degrees">
        /// Degrees part of the latitude.
        /// </param>
        /// <param name="minutes">
        /// Minutes part of the latitude.
        /// </param>
        /// <param name="seconds">
        /// Seconds part of the latitude.
        /// </param>
        /// <remarks>
        /// This constructor accepts numeric values with different sign. The resulting sign for the latitude
        /// is taken considering the signs for the specified degrees, minutes and seconds components.
        /// This means that if the degrees component is positive and both the minutes and seconds 
        /// components are negative, the overall latitude is positive.
        /// <para>
        /// However, empty minutes has no influence over seconds sign and vice-versa, as well as empty degrees
        /// value has no influence over the overall sign for the latitude.
        /// </para>
        /// </remarks>
        public Latitude(int degrees, int minutes, double seconds)
        {
            // The sign is worked out from all three parts before conversion. The value is stored
            // via decimal degrees, so Unit ends as DecimalDegrees, not DecimalDMS.
            ToRadians(Conversion.DmsToDeg(Conversion.DmsSign(degrees, minutes, seconds), degrees, minutes, seconds), AngularUnit.DecimalDegrees);
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class as a DM representation
        /// </summary>
        /// <param name="degrees">
        /// Degrees part of the latitude.
        /// </param>
        /// <param name="minutes">
        /// Minutes part of the latitude.
        /// </param>
        /// <remarks>
        /// This constructor accepts numeric values with different sign. The resulting sign for the latitude
        /// is taken considering the signs for the specified degrees and minutes components.
        /// This means that if the degrees component is positive and the minutes
        /// component is negative, the overall latitude is positive.
        /// <para>
        /// However, empty minutes has no influence over degrees sign and vice-versa.
        /// </para>
        /// </remarks>
        public Latitude(int degrees, double minutes)
        {
            // As in the DMS constructor, the combined sign is applied and Unit ends as
            // DecimalDegrees.
            ToRadians(Conversion.DmToDeg(Conversion.DmSign(degrees, minutes), degrees, minutes), AngularUnit.DecimalDegrees);
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class.
        /// </summary>
        /// <param name="value">
        /// latitude value, given in radians.
        /// </param>
        /// <param name="hemisphere">
        /// hemisphere, where the latitude value lies.
        /// </param>
        public Latitude(double value, Hemisphere hemisphere) : this(ToHemisphere(value, hemisphere))
        {
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class.
        /// </summary>
        /// <param name="value">
        /// latitude value.
        /// </param>
        /// <param name="unit">
        /// angular unit of the latitude value.
        /// </param>
        /// <param name="hemisphere">
        /// hemisphere, where the latitude value lies.
        /// </param>
        public Latitude(double value, AngularUnit unit, Hemisphere hemisphere) : this(ToHemisphere(value, hemisphere), unit)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class.
        /// </summary>
        /// <param name="value">
        /// latitude value.
        /// </param>
        /// <param name="unit">
        /// angular unit of the latitude value.
        /// </param>
        /// <param name="hemisphere">
        /// hemisphere, where the latitude value lies.
        /// </param>
        public Latitude(int value, AngularUnit unit, Hemisphere hemisphere) : this(ToHemisphere(value, hemisphere), unit)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class as a DMS representation
        /// </summary>
        /// <param name="degrees">
        /// Degrees part of the latitude - this value is a positive integer.
        /// </param>
        /// <param name="minutes">
        /// Minutes part of the latitude - this value is a positive integer.
        /// </param>
        /// <param name="seconds">
        /// Seconds part of the latitude - this value is a positive number.
        /// </param>
        /// <param name="hemisphere">
        /// Hemisphere, where the latitude value lies.
        /// </param>
        /// <remarks>
        /// This constructor accepts only absolute values for the latitude.
        /// </remarks>
        public Latitude(int degrees, int minutes, double seconds, Hemisphere hemisphere)
        {
            // The signs of the parts are discarded and the hemisphere alone sets the sign. So
            // degrees -45 with North gives the same latitude as 45 with North.
            var hemisphereDegrees = ToHemisphere(Conversion.DmsToDeg(Math.Abs(degrees), Math.Abs(minutes), Math.Abs(seconds)), hemisphere);
            // Unit is set directly here, unlike the signed DMS constructor, so ToString() prints
            // DMS by default.
            Unit = AngularUnit.DecimalDMS;
            // The degrees are turned back into DD.MMss because ToValue is called with DecimalDMS.
            // That call also clamps anything past 90 degrees.
            latitudeValue = ToValue(Conversion.DegToDms(hemisphereDegrees), AngularUnit.DecimalDMS);
        }

        /// <summary>
        /// Initializes a new instance of the Latitude class as a DM representation
        /// </summary>
        /// <param name="degrees">
        /// Degrees part of the latitude - this value is a positive integer.
        /// </param>
        /// <param name="minutes">
        /// Minutes part of the latitude - this value is a positive number.
        /// </param>
        /// <param name="hemisphere">
        /// Hemisphere, where the latitude value lies.
        /// </param>
        /// <remarks>
        /// This constructor accepts only absolute values for the latitude.
        /// </remarks>
        public Latitude(int degrees, double minutes, Hemisphere hemisphere)
        {
            // As in the DMS form, part signs are dropped and only the hemisphere decides the sign.
            var hemisphereDegrees = ToHemisphere(Conversion.DmToDeg(Math.Abs(degrees), Math.Abs(minutes)), hemisphere);
            Unit = AngularUnit.DecimalDMS;
            // The round trip through DD.MMss leaves Unit as DecimalDMS and clamps past 90 degrees.
            latitudeValue = ToValue(Conversion.DegToDms(hemisphereDegrees), AngularUnit.DecimalDMS);
        }

        #endregion

        #region Statics

        /// <summary>
        /// Represents the equator.
        /// </summary>
        public static Latitude Equator
        {
            // Each static property returns the same shared instance every time. Latitude has
            // public setters, so a change made through one of them is seen by every later caller.
            get { return EquatorLatitude; }
        }

        /// <summary>
        /// Represents an invalid latitude value.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public static Latitude Invalid
        {
            // Invalid holds NaN, so IsInvalid is true, every ordering comparison with it is false,
            // and its Hemisphere reads South.
            get { return InvalidLatitude; }
        }

        /// <summary>
        /// Represents the maximum latitude, both on the north and on the south side
        /// </summary>
        public static Latitude Maximum
        {
            get { return MaximumLatitude; }
        }

        /// <summary>
        /// Represents the minimum latitude, both on the north and on the south side
        /// </summary>
        public static Latitude Minimum
        {
            get { return MinimumLatitude; }
        }

        /// <summary>
        /// Returns the latitude that corresponds to the north pole
        /// </summary>
        public static Latitude NorthPole
        {
            get { return NorthPoleLatitude; }
        }

        /// <summary>
        /// Returns the latitude that corresponds to the south pole
        /// </summary>
        public static Latitude SouthPole
        {
            get { return SouthPoleLatitude; }
        }

        /// <summary>
        /// Gets the tropic of cancer.
        /// </summary>
        public static Latitude TropicOfCancer
        {
            get { return TropicOfCancerLatitude; }
        }

        /// <summary>
        /// Gets the tropic of capricorn.
        /// </summary>
        public static Latitude TropicOfCapricorn
        {
            get { return TropicOfCapricornLatitude; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the latitude value, expressed in decimal degrees.
        /// </summary>
        public double DecimalDegrees
        {
            get
            {
                // Computed from the stored radians on every read. The unit last used to set the
                // value plays no part.
                return ToDecimalDegrees();
            }

            set
            {
                // Assigning through this setter also switches Unit to DecimalDegrees, which
                // changes what ToString() prints.
                ToRadians(value, AngularUnit.DecimalDegrees);
            }
        }

        /// <summary>
        /// Gets or sets the latitude value, expressed in decimal DD.MM.ss units.
        /// </summary>
        public double DecimalDms
        {
            get
            {
                return ToDecimalDdMmSs();
            }

            set
            {
                // Assigning through this setter also switches Unit to DecimalDMS.
                ToRadians(value, AngularUnit.DecimalDMS);
            }
        }

        /// <summary>
        /// Gets or sets the latitude value, expressed in grads.
        /// </summary>
        public double Grads
        {
            get
            {
                return ToGrads();
            }

            set
            {
                // Assigning through this setter also switches Unit to Grads. Setting Grads to 50
                // and then reading DecimalDegrees gives 45.
                ToRadians(value, AngularUnit.Grads);
            }
        }

        /// <summary>
        /// Gets or sets the hemisphere of the current latitude.
        /// </summary>
        public Hemisphere Hemisphere
        {
            get
            {
                // Zero counts as North, so the equator always reports North. NaN fails the test,
                // so an invalid latitude reports South.
                return latitudeValue >= 0 ? Hemisphere.North : Hemisphere.South;
            }

            set
            {
                // Only the sign changes; the magnitude and Unit stay. Setting South on the equator
                // leaves 0, which still reads back as North.
                latitudeValue = ToHemisphere(value).Value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the latitude is invalid (i.e., it has the value NaN).
        /// </summary>
        public bool IsInvalid
        {
            // IsNaN is needed because NaN never compares equal to itself.
            get { return double.IsNaN(this.Value); }
        }

        /// <summary>
        /// Gets the angular unit of the latitude value.
        /// </summary>
        public AngularUnit Unit { get; set; }

        /// <summary>
        /// Gets or sets the latitude value, expressed in radians.
        /// </summary>
        public double Value
        {
            get
            {
                return latitudeValue;
            }

            set
            {
                ToRadians(value, Unit);
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Sums the two values [first + second]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="second">Second operand</param>
        /// <returns>Returns the sum [first + second] </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude operator +(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // Both operands are checked, so a null gives ArgumentNullException naming the
            // parameter. The sum goes through the radian constructor, so 60 degrees plus 60
            // degrees gives 90 degrees. The result always carries Unit Radians, whatever the
            // operands' units.
            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(first.Value + second.Value);
        }

        /// <summary>
        /// Sums the two values [first + value]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="value">Second operand</param>
        /// <returns>Returns the sum [first + value] </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude operator +(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                // The double operand is taken as radians and added before clamping, so Equator +
                // 2.0 yields π/2.
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(first.Value + value);
        }

        /// <summary>
        /// Divides the two values [first / second]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="second">Second operand</param>
        /// <returns>Returns the division value [first / second] </returns>
        /// <exception cref="System.ArgumentNullException">first</exception>
        public static double operator /(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // The result is a plain ratio of radian values, not a Latitude, so it is not clamped.
            // Dividing by the equator gives an infinity, or NaN when both are zero.
            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value / second.Value;
        }

        /// <summary>
        /// Divides the two values [first / value]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="value">Second operand</param>
        /// <returns>Returns the division latitude [first / value] </returns>
        /// <exception cref="System.ArgumentNullException">first</exception>
        public static Latitude operator /(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                // Dividing by zero produces an infinity or NaN, which ToValue maps to NaN. The
                // result is an invalid latitude rather than a pole.
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(first.Value / value);
        }

        /// <summary>
        /// Compares two latitude values for strict equality.
        /// <para>
        /// The equality is decided based on the arguments' values.
        /// </para>
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="second">
        /// second value.
        /// </param>
        /// <returns>
        /// true if the two arguments are equal (considering their values), false if not.
        /// </returns>
        public static bool operator ==(Latitude first, Latitude second)
        {
            // Two nulls are equal. Equals, which throws on null, is only reached when both
            // operands are instances.
            if (ReferenceEquals(first, null) && ReferenceEquals(second, null))
            {
                return true;
            }

            // Equality here is tolerance-based through Equals, while <, >, <= and >= compare raw
            // radians. So two latitudes can be == while one is also > the other.
            return !ReferenceEquals(first, null) && !ReferenceEquals(second, null) && first.Equals(second);
        }

        /// <summary>
        /// Compares the two values for equality: [first == value]
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="value">
        /// second value.
        /// </param>
        /// <returns>
        /// true if the two arguments are equal (considering their values), false if not.
        /// </returns>
        public static bool operator ==(Latitude first, double value)
        {
            // A null latitude is simply unequal, with no exception. The double is compared as
            // radians without clamping, so Latitude.NorthPole == 2.0 is false, even though new
            // Latitude(2.0) equals the north pole.
            return !ReferenceEquals(first, null) && MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is greater
        /// than the second value
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="second">
        /// second value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// true if the first value is larger (north of) the second value; false if not.
        /// </returns>
        public static bool operator >(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // These comparisons use no tolerance, unlike ==. A NaN operand makes every comparison
            // false.
            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value > second.Value; // comparing like this because the two values can be in different units
        }

        /// <summary>
        /// Compares latitude values to see whether the first value is greater
        /// than the second value: [first &gt; value]
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="value">
        /// second value.
        /// </param>
        /// <returns>
        /// true if the first value is larger (north of) the second value; false if not.
        /// </returns>
        public static bool operator >(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // The double is read as radians and is not clamped before the comparison.
            return first.Value > value;
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is greater than
        /// or equal to the second value
        /// <para>
        /// The equality is decided based on the arguments' values.
        /// </para>
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="second">
        /// second value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// true if the first value is larger (north of) than or equal to the
        /// second value; false if not.
        /// </returns>
        public static bool operator >=(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value >= second.Value; // comparing like this because the two values can be in different units
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is greater than
        /// or equal to the second value: [first >= value];
        /// <para>
        /// The first value is larger (north of) the second value; false otherwise
        /// </para>
        /// </summary>
        /// <remarks>
        /// The equality is decided based on the arguments' values.
        /// </remarks>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="value">
        /// second value.
        /// </param>
        /// <returns>
        /// true if the first value is larger (north of) than or equal to the
        /// second value; false if not.
        /// </returns>
        public static bool operator >=(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        /// <summary>
        /// Compares two latitude values for strict inequality.
        /// <para>
        /// The equality is decided based on the arguments' values.
        /// </para>
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="second">
        /// second value.
        /// </param>
        /// <returns>
        /// true if the two arguments are NOT equal (considering their values), false if they are.
        /// </returns>
        public static bool operator !=(Latitude first, Latitude second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Compares two values for inequality: [first != value]
        /// <para>
        /// Returns true if the two arguments are NOT equal (considering their values);
        /// false if not.
        /// </para>
        /// </summary>
        /// <remarks>
        /// The equality is decided based on the arguments' values.
        /// </remarks>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="value">
        /// second value.
        /// </param>
        /// <returns>
        /// true if the two arguments are NOT equal (considering their values), false if they are.
        /// </returns>
        public static bool operator !=(Latitude first, double value)
        {
            // Mirrors the double == overload: a null latitude is unequal to every number.
            return ReferenceEquals(first, null) || !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is smaller
        /// than the second value
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="second">
        /// second value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// true if the first value is smaller (south of) than the second value;
        /// false if not.
        /// </returns>
        public static bool operator <(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value < second.Value; // comparing like this because the two values can be in different units
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is smaller
        /// than the second value: [first &lt; value]
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="value">
        /// second value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// true if the first value is smaller (south of) the second value; false if
        /// not.
        /// </returns>
        public static bool operator <(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value < value;
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is smaller
        /// than or equal to the second value
        /// </summary>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="second">
        /// second value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// true if the first value is smaller (south of) than or equal to the
        /// second value; false if not.
        /// </returns>
        public static bool operator <=(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value <= second.Value; // comparing like this because the two values can be in different units
        }

        /// <summary>
        /// Compares two latitude values to see whether the first value is smaller
        /// than or equal to the second value: [first &lt;= value];
        /// </summary>
        /// <remarks>
        /// The first value is smaller (south of) than or equal to the
        /// second value; false otherwise.
        /// </remarks>
        /// <param name="first">
        /// first value.
        /// </param>
        /// <param name="value">
        /// second value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// true if the first value is smaller (south of) than or equal to the
        /// second value; false if not.
        /// </returns>
        public static bool operator <=(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return first.Value <= value;
        }

        /// <summary>
        /// Multiplies two values: [first * value]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="value">Second operand</param>
        /// <returns>Returns the multiplication [first * value] </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude operator *(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                // The product is clamped: 1 radian times 2 gives π/2, about 1.5708, not 2.
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(first.Value * value);
        }

        /// <summary>
        /// Subtracts the two values: [first - second]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="second">Second operand</param>
        /// <returns>Returns the difference [first - second] </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude operator -(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // The difference is clamped, so north pole minus south pole, π in raw terms, is stored
            // as π/2.
            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(first.Value - second.Value);
        }

        /// <summary>
        /// Subtracts the two values [first - value]
        /// </summary>
        /// <param name="first">First operand</param>
        /// <param name="value">Second operand</param>
        /// <returns>Returns the difference [first - value] </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude operator -(Latitude first, double value)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                // The double is subtracted as radians before clamping.
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(first.Value - value);
        }

        /// <summary>
        /// Unary negation operator
        /// </summary>
        /// <param name="first">First operand to be negated</param>
        /// <returns>Returns the negation of the value [-first] </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude operator -(Latitude first)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                // The range is symmetric, so negation never needs clamping. The result's Unit is
                // Radians regardless of the operand's unit.
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(-first.Value);
        }

        /// <summary>
        /// Sums the two values
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns>Returns the sum [first + second] </returns>
        public static double Add(double first, double second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            Latitude latitude1 = new Latitude(first);
            // Each argument is clamped before the sum, and the sum is clamped again. Add(2.0,
            // -1.0) becomes π/2 - 1.0, about 0.5708.
            Latitude latitude2 = new Latitude(second);
            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return (latitude1 + latitude2).Value;
        }

        /// <summary>
        /// Computes an average latitude using the arguments given
        /// </summary>
        /// <param name="first">
        /// first latitude.
        /// </param>
        /// <param name="second">
        /// second latitude.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// The average latitude.
        /// </returns>
        public static Latitude Mean(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            double sin = Math.Sin(first.Value) + Math.Sin(second.Value);
            // This is a vector average: each latitude adds its sine and cosine, and the angle of
            // the summed vector is the mean. For 10 and 30 degrees the sums are 0.6736 and 1.8508,
            // and Atan2 gives 20 degrees.
            double cos = Math.Cos(first.Value) + Math.Cos(second.Value);
            // Within ±90 degrees every cosine is zero or positive, so the result stays in range.
            // For the two poles the sines cancel and the tiny cosine sum gives 0, the equator.
            return new Latitude(Math.Atan2(sin, cos));
        }

        /// <summary>
        /// Computes an average latitude using the arguments given
        /// </summary>
        /// <param name="first">
        /// first latitude, expressed in radians.
        /// </param>
        /// <param name="second">
        /// second latitude, expressed in radians.
        /// </param>
        /// <returns>
        /// The average latitude, expressed as a numeric value, in radians.
        /// </returns>
        public static double Mean(double first, double second)
        {
            // Both radian inputs pass through the Latitude constructor and are clamped before
            // averaging, so 2.0 counts as π/2.
            return Mean(new Latitude(first), new Latitude(second)).Value;
        }

        /// <summary>
        /// Computes an average latitude using the arguments given
        /// </summary>
        /// <param name="latitudes">
        /// The latitudes list.
        /// </param>
        /// <exception cref="System.ArgumentNullException">latitudes; latitudes</exception>
        /// <exception cref="System.ArgumentException">Empty list;latitudes</exception>
        /// <returns>
        /// The average latitude
        /// </returns>
        public static Latitude Mean(ICollection<Latitude> latitudes)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (latitudes == null)
            {
                throw new ArgumentNullException("latitudes");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            if (latitudes.Count == 0)
            {
                // An empty collection is rejected because both sums would stay at zero.
                // Math.Atan2(0, 0) returns 0, which would silently report the equator.
                throw new ArgumentException("Empty list", "latitudes");
            }

            double sin = 0;
            double cos = 0;
            foreach (Latitude latitude in latitudes)
            {
                // Values are used as stored, so each is already clamped or NaN. A single NaN makes
                // the whole mean NaN.
                sin += Math.Sin(latitude.Value);
                cos += Math.Cos(latitude.Value);
            }

            return new Latitude(Math.Atan2(sin, cos));
        }

        /// <summary>
        /// Computes an average latitude using the arguments given
        /// </summary>
        /// <param name="latitudes">
        /// The latitudes list expressed as numeric values, in radians.
        /// </param>
        /// <exception cref="System.ArgumentNullException">latitudes; latitudes</exception>
        /// <exception cref="System.ArgumentException">Empty list;latitudes</exception>
        /// <returns>
        /// The average latitude expressed as numeric value, in radians.
        /// </returns>
        public static double Mean(ICollection<double> latitudes)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (latitudes == null)
            {
                throw new ArgumentNullException("latitudes");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            if (latitudes.Count == 0)
            {
                throw new ArgumentException("Empty list", "latitudes");
            }

            double sin = 0;
            double cos = 0;
            // Unlike Mean(double, double), these raw numbers are not clamped before their sines
            // and cosines are summed. An infinite element yields a NaN sine and therefore a NaN
            // mean.
            foreach (double latitude in latitudes)
            {
                sin += Math.Sin(latitude);
                cos += Math.Cos(latitude);
            }

            // Atan2 of unclamped inputs can exceed π/2: a lone 2.0 gives 2.0, which the
            // constructor then clamps to π/2.
            return new Latitude(Math.Atan2(sin, cos)).Value;
        }

        /// <summary>
        /// Returns a value whose curret numeric value is negated.
        /// </summary>
        /// <param name="first">
        /// latitude value to be negated.
        /// </param>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        /// <returns>
        /// negation of the latitude value.
        /// </returns>
        public static Latitude Negate(Latitude first)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return new Latitude(-first.Value);
        }

        /// <summary>
        /// Difference between the latitudes
        /// </summary>
        /// <param name="first">
        /// first latitude.
        /// </param>
        /// <param name="second">
        /// second latitude.
        /// </param>
        /// <returns>
        /// Output angle in radians.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static double RelativeDifference(Latitude first, Latitude second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            if (ReferenceEquals(second, null))
            {
                // The difference is an absolute radian gap with no wrap-around, between 0 and π.
                // Pole to pole gives π.
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return Math.Abs(first.Value - second.Value);
        }

        /// <summary>
        /// Difference between the latitudes
        /// </summary>
        /// <param name="first">
        /// first latitude, expressed in radians.
        /// </param>
        /// <param name="second">
        /// second latitude, expressed in radians.
        /// </param>
        /// <returns>
        /// the distance between the two latitudes, expressed in radians.
        /// </returns>
        public static double RelativeDifference(double first, double second)
        {
            // Inputs are clamped first, so RelativeDifference(2.0, 0) is π/2.
            return RelativeDifference(new Latitude(first), new Latitude(second));
        }

        /// <summary>
        /// Subtracts the two values
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns>Returns the difference [first - second] </returns>
        public static double Subtract(double first, double second)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            Latitude latitude1 = new Latitude(first);
            // Same two-stage clamping as Add. Subtract(2.0, 3.0) gives 0, since both arguments are
            // clamped to π/2 first.
            Latitude latitude2 = new Latitude(second);
            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            return (latitude1 - latitude2).Value;
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="value">
        /// latitude to be converted.
        /// </param>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public static string ToString(double value, AngularUnit unit, int precision)
        {
            return new Latitude(value).ToString(unit, precision);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="value">
        /// latitude to be converted.
        /// </param>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <param name="showAbbreviation">
        /// Show or not the latitude abbreviation.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public static string ToString(double value, AngularUnit unit, int precision, bool showAbbreviation)
        {
            return new Latitude(value).ToString(unit, precision, showAbbreviation);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="value">
        /// latitude to be converted.
        /// </param>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <param name="showAbbreviation">
        /// Show or not the latitude abbreviation.
        /// </param>
        /// <param name="showHemisphere">
        /// Show or not the latitude hemisphere
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public static string ToString(double value, AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere)
        {
            return new Latitude(value).ToString(unit, precision, showAbbreviation, showHemisphere);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="value">
        /// latitude to be converted.
        /// </param>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <param name="showAbbreviation">
        /// Show or not the latitude abbreviation.
        /// </param>
        /// <param name="showHemisphere">
        /// Show or not the latitude hemisphere
        /// </param>
        /// <param name="numberFormat">
        /// The number format.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public static string ToString(double value, AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere, MathNumberFormat numberFormat)
        {
            return new Latitude(value).ToString(unit, precision, showAbbreviation, showHemisphere, numberFormat);
        }

        /// <summary>
        /// Converts the given double value, expressed in radians, into an angle expressed in a certain angular unit.
        /// </summary>
        /// <param name="value">
        /// Angle expressed in radians.
        /// </param>
        /// <param name="unit">
        /// angular unit to extract.
        /// </param>
        /// <returns>
        /// converted angular value, in the specified unit.
        /// </returns>
        public static double ToUnit(double value, AngularUnit unit)
        {
            // This test has to come before Normalize, because Ensure would turn positive or
            // negative infinity into a pole. With it, both infinities and NaN come back as NaN. It
            // also runs before the unit switch, so NaN with an unrecognized unit returns NaN
            // instead of throwing.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            // The input is always clamped as radians first, so ToUnit(2.0,
            // AngularUnit.DecimalDegrees) yields 90 rather than about 114.6.
            Normalize(ref value, AngularUnit.Radians);
            switch (unit)
            {
                case AngularUnit.Radians:
                    return value;
                case AngularUnit.Grads:
                    return value * Conversion.RadianToGrad;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return value * Conversion.RadianToDegree;
                case AngularUnit.DecimalDMS:
                    return Conversion.RadToDecimalDMS(value);
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the given double value into an angle expressed in radians. The double value is representative for the angular unit that is preset.
        /// </summary>
        /// <param name="value">
        /// Angular value.
        /// </param>
        /// <param name="unit">
        /// angular unit to extract.
        /// </param>
        /// <returns>
        /// angle expressed in radians.
        /// </returns>
        public static double ToValue(double value, AngularUnit unit)
        {
            // As in ToUnit, the NaN and infinity check precedes Normalize, so an infinite input
            // becomes NaN rather than being clamped to ±90 degrees.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            // Clamping happens in the input unit, before scaling. Degrees are held to ±90, grads
            // to ±100 and radians to ±π/2. DMS values are clamped after a round trip through
            // degrees.
            Normalize(ref value, unit);
            switch (unit)
            {
                case AngularUnit.Radians:
                    return value;
                case AngularUnit.Grads:
                    return value * Conversion.GradToRadian;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    return value * Conversion.DegreeToRadian;
                case AngularUnit.DecimalDMS:
                    return Conversion.DecimalDmsToDeg(value) * Conversion.DegreeToRadian;
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the string representation of a value to its double equivalent. If the strings
        /// measurement unit is another than <see cref="AngularUnit.Radians" /> a conversion to radians
        /// is being made
        /// </summary>
        /// <param name="value">
        /// The string containing the numeric value to convert.
        /// </param>
        /// <param name="dmsKind">
        /// The DMS kind.
        /// </param>
        /// <param name="latitude">
        /// When this method returns, contains the numeric value in radians, if the conversion
        /// succeeded, or NaN if it failed. The conversion fails if the <paramref name="value" />
        /// parameter is <see langword="null" />, is not of the correct format, or represents a
        /// number less than <see cref="double.MinValue" /> or greater than <see cref="double.MaxValue" />.
        /// This parameter is passed uninitialized.
        /// </param>
        /// <returns>
        /// true if the <paramref name="value" /> parameter was converted successfully; otherwise, false.
        /// </returns>
        public static bool TryParse(string value, DMSKind dmsKind, out double latitude)
        {
            // A null format provider is passed on unchanged to Parser.TryParseLatitude.
            return TryParse(value, dmsKind, null, out latitude);
        }

        /// <summary>
        /// Converts the string representation of a value to its double equivalent. If the strings
        /// measurement unit is another than <see cref="AngularUnit.Radians" /> a conversion to radians
        /// is being made
        /// </summary>
        /// <param name="value">
        /// The string containing the numeric value to convert.
        /// </param>
        /// <param name="dmsKind">
        /// The DMS kind.
        /// </param>
        /// <param name="formatProvider">
        /// An format provier capable of "reading" a double value of the formatProvider DMS kind used.
        /// </param>
        /// <param name="latitude">
        /// When this method returns, contains the numeric value in radians, if the conversion
        /// succeeded, or NaN if it failed. The conversion fails if the <paramref name="value" />
        /// parameter is <see langword="null" />, is not of the correct format, or represents a
        /// number less than <see cref="double.MinValue" /> or greater than <see cref="double.MaxValue" />.
        /// This parameter is passed uninitialized.
        /// </param>
        /// <returns>
        /// true if the <paramref name="value" /> parameter was converted successfully; otherwise, false.
        /// </returns>
        public static bool TryParse(string value, DMSKind dmsKind, IFormatProvider formatProvider, out double latitude)
        {
            // The out value is set to NaN first, so it is defined even when the method returns
            // early.
            latitude = double.NaN;
            // Null and empty text fail here without calling the parser.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return Parser.TryParseLatitude(value, dmsKind, formatProvider, out latitude);
        }

        /// <summary>
        /// Converts the string representation of an angular unit to its angular unit value.
        /// </summary>
        /// <param name="str">
        /// string representing the angular unit.
        /// </param>
        /// <returns>
        /// Resolved angular unit value.
        /// </returns>
        public static AngularUnit UnitFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // Null or empty input gives Undefined, while any other unrecognized text falls
                // through to Radians at the end.
                return AngularUnit.Undefined;
            }

            // Matching ignores case and surrounding whitespace, but inner spacing must match one
            // of the listed spellings exactly. GRADS and GONS both map to Grads.
            switch (str.Trim().ToUpperInvariant())
            {
                case "RADIANS":
                    return AngularUnit.Radians;
                case "GRADS":
                    return AngularUnit.Grads;
                case "GONS":
                    return AngularUnit.Grads;
                case "DECIMAL DEGREES":
                    return AngularUnit.DecimalDegrees;
                case "DECIMALDEGREES":
                    return AngularUnit.DecimalDegrees;
                case "DECIMAL DD.MM.SS":
                    return AngularUnit.DecimalDMS;
                case "DECIMALDDMMSS":
                    return AngularUnit.DecimalDMS;
                case "DECIMALDD.MM.SS":
                    return AngularUnit.DecimalDMS;
            }

            // Fallback for non-empty text that matches none of the cases.
            return AngularUnit.Radians;
        }

        /// <summary>
        /// Computes a weight mean latitude with the given input
        /// </summary>
        /// <param name="first">first latitude.</param>
        /// <param name="second">second latitude.</param>
        /// <param name="weightFirst">weight-first.</param>
        /// <param name="weightSecond">weight-second.</param>
        /// <returns>Output latitude.</returns>
        /// <exception cref="System.ArgumentNullException">first; first</exception>
        public static Latitude WeightedMean(Latitude first, Latitude second, double weightFirst, double weightSecond)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (ReferenceEquals(first, null))
            {
                throw new ArgumentNullException("first");
            }

            if (ReferenceEquals(second, null))
            {
                throw new ArgumentNullException("second");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            double sin = (Math.Sin(first.Value) * weightFirst) + (Math.Sin(second.Value) * weightSecond);
            // Weights scale each unit vector, so they need not sum to one. Multiplying all of them
            // by the same positive factor leaves the result unchanged. With 0 degrees weighted 3
            // and 90 degrees weighted 1, the sums are 1 and 3, giving about 18.43 degrees, not the
            // 22.5 a linear blend would give.
            double cos = (Math.Cos(first.Value) * weightFirst) + (Math.Cos(second.Value) * weightSecond);
            // A negative weight can push the cosine sum below zero and Atan2 past ±π/2, which the
            // constructor then clamps. For example, 0 degrees alone with weight -1 gives π, stored
            // as π/2. All-zero weights give Atan2(0, 0), which is 0, the equator.
            return new Latitude(Math.Atan2(sin, cos));
        }

        /// <summary>
        /// Computes an average latitude using the arguments given
        /// </summary>
        /// <param name="first">
        /// first latitude.
        /// </param>
        /// <param name="second">
        /// second latitude.
        /// </param>
        /// <param name="weightFirst">
        /// weight of the first latitude.
        /// </param>
        /// <param name="weightSecond">
        /// weight of the second latitude.
        /// </param>
        /// <returns>
        /// The average latitude.
        /// </returns>
        public static double WeightedMean(double first, double second, double weightFirst, double weightSecond)
        {
            return WeightedMean(new Latitude(first), new Latitude(second), weightFirst, weightSecond).Value;
        }

        /// <summary>
        /// Computes a weighted mean latitude using the given input
        /// </summary>
        /// <param name="latitudes">The latitudes.</param>
        /// <param name="weights">The weights.</param>
        /// <returns>The average of the specified angles</returns>
        /// <exception cref="System.ArgumentNullException">
        /// latitudes; latitudes
        /// or
        /// weights; weights
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Empty list;latitudes
        /// or
        /// Empty list;weights
        /// </exception>
        public static Latitude WeightedMean(ICollection<Latitude> latitudes, IList<double> weights)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (latitudes == null)
            {
                throw new ArgumentNullException("latitudes");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            if (latitudes.Count == 0)
            {
                throw new ArgumentException("Empty list", "latitudes");
            }

            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (weights == null)
            {
                throw new ArgumentNullException("weights");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            if (weights.Count == 0)
            {
                throw new ArgumentException("Empty list", "weights");
            }

            // Weights are matched to latitudes by position, so the counts must agree. This also
            // keeps weights[i++] inside the list.
            if (latitudes.Count != weights.Count)
            {
                throw new ArgumentException("The number of angles must be equal with the number of specified weights");
            }

            double sin = 0;
            double cos = 0;
            int i = 0;
            foreach (Latitude latitude in latitudes)
            {
                // The i-th weight pairs with the i-th latitude in the collection's enumeration
                // order.
                double weight = weights[i++];
                sin += Math.Sin(latitude.Value) * weight;
                cos += Math.Cos(latitude.Value) * weight;
            }

            return new Latitude(Math.Atan2(sin, cos));
        }

        /// <summary>
        /// Computes a weighted mean latitude using the given input
        /// </summary>
        /// <param name="latitudes">The latitudes expressed as murical values, in radians.</param>
        /// <param name="weights">The weights.</param>
        /// <returns>The average of the specified angles, expressed as numeric values, in radians.</returns>
        /// <exception cref="System.ArgumentNullException">latitudes; latitudes</exception>
        /// <exception cref="System.ArgumentException">
        /// Empty list;latitudes;latitudes
        /// or
        /// Empty list;weights;weights
        /// </exception>
        public static double WeightedMean(ICollection<double> latitudes, IList<double> weights)
        {
            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (latitudes == null)
            {
                throw new ArgumentNullException("latitudes");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            if (latitudes.Count == 0)
            {
                throw new ArgumentException("Empty list", "latitudes");
            }

            // ReSharper disable ConvertIfStatementToNullCoalescingExpression
            if (weights == null)
            {
                throw new ArgumentNullException("weights");
            }

            // ReSharper restore ConvertIfStatementToNullCoalescingExpression
            if (weights.Count == 0)
            {
                throw new ArgumentException("Empty list", "weights");
            }

            if (latitudes.Count != weights.Count)
            {
                throw new ArgumentException("The number of angles must be equal with the number of specified weights");
            }

            double sin = 0;
            double cos = 0;
            int i = 0;
            foreach (double latitude in latitudes)
            {
                // Same pairing by enumeration order as the Latitude overload. Here the raw inputs
                // are not clamped before summing.
                double weight = weights[i++];
                sin += Math.Sin(latitude) * weight;
                cos += Math.Cos(latitude) * weight;
            }

            return new Latitude(Math.Atan2(sin, cos)).Value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the two values: [this + value]
        /// </summary>
        /// <param name="latitude">Value to be added.</param>
        /// <returns>Returns the sum value [this + value] </returns>
        public Latitude Add(Latitude latitude)
        {
            return this + latitude;
        }

        /// <summary>
        /// Adds the two values: [this + value]
        /// </summary>
        /// <param name="latitude">Value to be added in radians.</param>
        /// <returns>Returns the sum value [this + value] </returns>
        public Latitude Add(double latitude)
        {
            return this + latitude;
        }

        /// <summary>
        /// Adds the two values: [this + value]
        /// </summary>
        /// <param name="latitude">Value to be added.</param>
        /// <param name="unit">The measurement unit of the latitude given as argument</param>
        /// <returns>Returns the sum value [this + value] </returns>
        public Latitude Add(double latitude, AngularUnit unit)
        {
            // The value is converted and clamped in its own unit before being added, so the addend
            // is at most 90 degrees in magnitude.
            return Add(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Compares the current instance with a specified Latitude
        /// and returns an integer that indicates whether the current
        /// instance precedes, follows, or occurs in the same position
        /// in the sort order as the specified Latitude
        /// </summary>
        /// <param name="other">
        /// An object that represents the Latitude to compare
        /// </param>
        /// <returns>
        /// An integer that indicates the current instance's position
        /// in the sort order in relation to the other Latitude
        /// </returns>
        public int CompareTo(Latitude other)
        {
            // This uses the overloaded ==, which handles null without calling Equals.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // double.CompareTo orders NaN before every number, so invalid latitudes sort first. No
            // tolerance is applied, so two latitudes that are == can still compare as different
            // here.
            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Compares the specified item with the current instance
        /// and returns an integer that indicates whether the current
        /// instance's value precedes, follows, or occurs in the same position
        /// in the sort order as the specified value expressed
        /// in radians
        /// </summary>
        /// <param name="item">
        /// Latitude value to compare
        /// </param>
        /// <returns>
        /// An integer that indicates the current instance's position
        /// in the sort order in relation to the other Latitude
        /// </returns>
        public int CompareTo(double item)
        {
            // The item is read as radians and is not clamped.
            return Value.CompareTo(item);
        }

        /// <summary>
        /// Compares the specified item with the current instance
        /// and returns an integer that indicates whether the current
        /// instance's value precedes, follows, or occurs in the same position
        /// in the sort order as the specified value expressed
        /// in radians
        /// </summary>
        /// <param name="item">
        /// Latitude value to compare.
        /// </param>
        /// <param name="unit">
        /// The measurement unit of the latitude.
        /// </param>
        /// <returns>
        /// An integer that indicates the current instance's position
        /// in the sort order in relation to the other Latitude
        /// </returns>
        public int CompareTo(double item, AngularUnit unit)
        {
            // The item is converted and clamped before comparing, so CompareTo(100,
            // AngularUnit.DecimalDegrees) treats it as 90 degrees.
            return CompareTo(new Latitude(item, unit));
        }

        /// <summary>
        /// Compares the current instance with a specified Latitude
        /// <para>
        /// and returns an integer that indicates whether the current instance
        /// precedes, follows, or occurs in the same position in the sort
        /// order as the specified Latitude
        /// </para>
        /// </summary>
        /// <remarks>
        /// Wrapper over the CompareTo (Latitude other) method
        /// </remarks>
        /// <param name="value">
        /// Object that represents the Latitude to compare
        /// </param>
        /// <returns>
        /// An integer that indicates the current instance's position
        /// in the sort order in relation to the other Latitude
        /// </returns>
        public int CompareTo(object value)
        {
            // A null argument reaches the ArgumentNullException in CompareTo(Latitude). An object
            // of another type makes the cast throw InvalidCastException.
            return CompareTo((Latitude)value);
        }

        /// <summary>
        /// Converts the latitude value into the desired angular unit
        /// </summary>
        /// <param name="unit">
        /// Angular unit to convert to
        /// </param>
        /// <returns>
        /// angular value, in the specified angular unit.
        /// </returns>
        public double ConvertTo(AngularUnit unit)
        {
            // Each branch recomputes from the stored radians, so the result does not depend on the
            // current Unit.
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
                    return DecimalDms;
                default:
                    // An unrecognized unit throws here, whereas ToString falls back to radians.
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Divides the two values: [this / value].
        /// </summary>
        /// <param name="latitude">
        /// Second operand.
        /// </param>
        /// <returns>
        /// Returns the division value [this / value].
        /// </returns>
        public double Divide(Latitude latitude)
        {
            return this / latitude;
        }

        /// <summary>
        /// Divides the two values: [this / value].
        /// </summary>
        /// <param name="value">
        /// Second operand.
        /// </param>
        /// <returns>
        /// Returns the division value [this / latitude].
        /// </returns>
        public Latitude Divide(double value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides the two values: [this / value].
        /// </summary>
        /// <param name="latitude">
        /// Second operand.
        /// </param>
        /// <param name="unit">
        /// The measurement unit of the latitude.
        /// </param>
        /// <returns>
        /// Returns the division value [this / value].
        /// </returns>
        public double Divide(double latitude, AngularUnit unit)
        {
            // The divisor is converted and clamped in its unit before dividing.
            return Divide(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Compares two latitude angles for equality.
        /// <para>Equality is decided considering an angular tolerance (the error) equal with <see cref="MathPrecision.AngularEpsilonTolerance"/>
        /// The equality is decided based on the instance' values.
        /// </para>
        /// </summary>
        /// <param name="other">
        /// The other angle to compare to this one.
        /// </param>
        /// <returns>
        /// true if the two latitude angles are equal (considering the error); false if not.
        /// </returns>
        public bool Equals(Latitude other)
        {
            // A null argument reaches RelativeDifference, which throws ArgumentNullException
            // rather than returning false.
            return MathPrecision.AlmostZero(RelativeDifference(this, other));
        }

        /// <summary>
        /// Compares two latitude angles for equality.
        /// <para>Equality is decided considering the provided <paramref name="tolerance"/>.
        /// The equality is decided based on the given method parameter' values.
        /// </para>
        /// </summary>
        /// <param name="latitude">
        /// The other angle to compare to this one.
        /// </param>
        /// <param name="tolerance">
        /// The tolerance.
        /// </param>
        /// <returns>
        /// true if the two latitude angles are equal (considering the error); false if not.
        /// </returns>
        public bool Equals(Latitude latitude, double tolerance)
        {
            // Same as Equals(Latitude) but with the caller's tolerance. A null argument still
            // throws.
            return MathPrecision.AlmostZero(RelativeDifference(this, latitude), tolerance);
        }

        /// <summary>
        /// Compares two latitude angles for equality.
        /// <para>Equality is decided considering an angular tolerance (the error) equal with <see cref="MathPrecision.AngularEpsilonTolerance"/>
        /// The equality is decided based on the instance' values.
        /// </para>
        /// </summary>
        /// <param name="obj">
        /// Wrapper over the Equals(Latitude Other) method.
        /// </param>
        /// <returns>
        /// true if the two latitude angles are equal (considering the error); false if not.
        /// </returns>
        public override bool Equals(object obj)
        {
            // ReSharper disable ExpressionIsAlwaysNull
            Latitude latitude = obj as Latitude;

            // ReSharper restore ExpressionIsAlwaysNull
            return !ReferenceEquals(latitude, null) && Equals(latitude);
        }

        /// <summary>
        /// Serves as a hash function for a Latitude object.
        /// The smaller the error, the more correct the answer is.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            return Value.GetHashCodeWithError();
        }

        /// <summary>
        /// Compares the two instances to determine if the first latitude value is
        /// greater than or equal to the second value
        /// </summary>
        /// <param name="latitude">latitude to compare to.</param>
        /// <returns>
        /// true if the first angle is larger (north of) than or equal to the
        /// second angle; false if not.
        /// </returns>
        public bool IsLargerOrEqualTo(Latitude latitude)
        {
            return this >= latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the first latitude value is
        /// greater than or equal to the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to in radians.</param>
        /// <returns>
        /// true if the first angle is larger (north of) than or equal to the
        /// second angle; false if not.
        /// </returns>
        public bool IsLargerOrEqualTo(double latitude)
        {
            return this >= latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the first latitude value is
        /// greater than or equal to the second value
        /// </summary>
        /// <param name="latitude">The latitude to compare to.</param>
        /// <param name="unit">The measurement unit of the latitude.</param>
        /// <returns>
        /// true if the first angle is larger (north of) than or equal to the
        /// second angle; false if not.
        /// </returns>
        public bool IsLargerOrEqualTo(double latitude, AngularUnit unit)
        {
            return IsLargerOrEqualTo(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is greater than the second value
        /// </summary>
        /// <param name="latitude">latitude to compare to.</param>
        /// <returns>
        /// true if the first value is greater (north of) than to the second value; false if not.
        /// </returns>
        public bool IsLargerThan(Latitude latitude)
        {
            return this > latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is greater than the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to.</param>
        /// <returns>
        /// true if the first value is greater (north of) than the second value; false if not.
        /// </returns>
        public bool IsLargerThan(double latitude)
        {
            return this > latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is greater than the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to.</param>
        /// <param name="unit">Measurement unit of the latitude.</param>
        /// <returns>
        /// true if the first value is greater (north of) than the second value; false if not.
        /// </returns>
        public bool IsLargerThan(double latitude, AngularUnit unit)
        {
            return IsLargerThan(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Compares the two instances to determine if the current angular value
        /// is positioned north relative to the given one.
        /// </summary>
        /// <param name="latitude">
        /// Latitude to compare to.
        /// </param>
        /// <returns>
        /// true if the current value lies north of the given one; false otherwise.
        /// </returns>
        public bool IsNorthOf(Latitude latitude)
        {
            // Strict and without tolerance, so equal latitudes are neither north nor south of each
            // other.
            return this.IsLargerThan(latitude);
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is smaller than or equal to the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to.</param>
        /// <returns>
        /// true if the first value is smaller (south of) than or equal to the second value; false if not
        /// </returns>
        public bool IsSmallerOrEqualTo(Latitude latitude)
        {
            return this <= latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is smaller than or equal to the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to</param>
        /// <returns>
        /// true if the first value is smaller (south of) than or equal to the second value; false if not
        /// </returns>
        public bool IsSmallerOrEqualTo(double latitude)
        {
            return this <= latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is smaller than or equal to the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to.</param>
        /// <param name="unit">Measurement unit of the latitude.</param>
        /// <returns>
        /// true if the first value is smaller (south of) than or equal to the second value; false if not
        /// </returns>
        public bool IsSmallerOrEqualTo(double latitude, AngularUnit unit)
        {
            return IsSmallerOrEqualTo(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is smaller than the second value
        /// </summary>
        /// <param name="latitude">Second angle.</param>
        /// <returns>
        /// true if the first value is smaller (south of) than the second value; false if not
        /// </returns>
        public bool IsSmallerThan(Latitude latitude)
        {
            return this < latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is smaller than the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to.</param>
        /// <returns>
        /// true if the first value is smaller (south of) than the second value; false if not
        /// </returns>
        public bool IsSmallerThan(double latitude)
        {
            return this < latitude;
        }

        /// <summary>
        /// Compares the two instances to determine if the
        /// first latitude value is smaller than the second value
        /// </summary>
        /// <param name="latitude">Latitude to compare to.</param>
        /// <param name="unit">Measurement unit of the latitude.</param>
        /// <returns>
        /// true if the first value is smaller (south of) than the second value; false if not
        /// </returns>
        public bool IsSmallerThan(double latitude, AngularUnit unit)
        {
            return IsSmallerThan(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Compares the two instances to determine if the current angular value
        /// is positioned south relative to the given one.
        /// </summary>
        /// <param name="latitude">
        /// Latitude to compare to.
        /// </param>
        /// <returns>
        /// true if the current value lies south of the given one; false otherwise.
        /// </returns>
        public bool IsSouthOf(Latitude latitude)
        {
            // Same strict rule as IsNorthOf.
            return this.IsSmallerThan(latitude);
        }

        /// <summary>
        /// Multiplies the two values: [this * value]
        /// </summary>
        /// <param name="value">Value to be multiplied.</param>
        /// <returns>Returns the multiplication value [this * value] </returns>
        public Latitude Multiply(double value)
        {
            return this * value;
        }

        /// <summary>
        /// Subtracts the two values: [this - value]
        /// </summary>
        /// <param name="latitude">latitude to be subtracted.</param>
        /// <returns>Returns the subtraction value [this - value] </returns>
        public Latitude Subtract(Latitude latitude)
        {
            return this - latitude;
        }

        /// <summary>
        /// Subtracts the two values: [this - value]
        /// </summary>
        /// <param name="latitude">latitude to be subtracted given in radians.</param>
        /// <returns>Returns the subtraction value [this - value] </returns>
        public Latitude Subtract(double latitude)
        {
            return this - latitude;
        }

        /// <summary>
        /// Subtracts the two values: [this - value]
        /// </summary>
        /// <param name="latitude">Value to be subtracted.</param>
        /// <param name="unit">Measurement unit of the latitude given as parameter.</param>
        /// <returns>Returns the subtraction value [this - value] </returns>
        public Latitude Subtract(double latitude, AngularUnit unit)
        {
            // The value is converted and clamped in its unit before subtracting.
            return Subtract(new Latitude(latitude, unit));
        }

        /// <summary>
        /// Returns a latitude whose current numeric value is placed in the specified hemisphere
        /// </summary>
        /// <param name="hemisphere">
        /// Hemisphere, where the latitude lies.
        /// </param>
        /// <returns>
        /// A <see cref="Latitude" />.
        /// </returns>
        public Latitude ToHemisphere(Hemisphere hemisphere)
        {
            // The result is built by the radian constructor, so its Unit is Radians, not this
            // instance's unit.
            return new Latitude(ToHemisphere(Value, hemisphere));
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public override string ToString()
        {
            // Uses the instance's Unit with precision 4, showing the abbreviation and the
            // hemisphere. A Unit outside the four handled values prints as radians.
            return ToString(Unit);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public string ToString(AngularUnit unit)
        {
            return ToString(unit, 4);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public string ToString(AngularUnit unit, int precision)
        {
            return ToString(unit, precision, true);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <param name="showAbbreviation">
        /// Show or not the latitude abbreviation.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation)
        {
            return ToString(unit, precision, showAbbreviation, true);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <param name="showAbbreviation">
        /// Show or not the latitude abbreviation.
        /// </param>
        /// <param name="showHemisphere">
        /// Show or not the latitude hemisphere
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere)
        {
            return ToString(unit, precision, showAbbreviation, showHemisphere, MathNumberFormat.Default);
        }

        /// <summary>
        /// Converts the numeric value of this instance to an equivalent double precision string.
        /// </summary>
        /// <param name="unit">
        /// angular unit of the resulting string.
        /// </param>
        /// <param name="precision">
        /// precision of the resulting string.
        /// </param>
        /// <param name="showAbbreviation">
        /// Show or not the latitude abbreviation.
        /// </param>
        /// <param name="showHemisphere">
        /// Show or not the latitude hemisphere
        /// </param>
        /// <param name="numberFormat">
        /// The number format.
        /// </param>
        /// <returns>
        /// string representing the angle with the corresponding engineering units.
        /// </returns>
        public string ToString(AngularUnit unit, int precision, bool showAbbreviation, bool showHemisphere, MathNumberFormat numberFormat)
        {
            double latitude;
            string abbreviation = null;
            switch (unit)
            {
                case AngularUnit.Radians:
                    latitude = Value;
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitRadian;
                    }

                    break;
                case AngularUnit.Grads:
                    latitude = Grads;
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitGon;
                    }

                    break;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    latitude = DecimalDegrees;
                    if (showAbbreviation)
                    {
                        // The degree sign has no leading space, so it sits right after the number,
                        // unlike the radian and gon abbreviations.
                        abbreviation = Resources.Abbreviation_AngularUnit_Degree;
                    }

                    break;
                case AngularUnit.DecimalDMS:
                    int dms;
                    int dmName;
                    double seconds;
                    // The absolute value is formatted, and the sign is carried only by the
                    // hemisphere suffix. With showHemisphere false, a north and a south latitude
                    // of the same size print alike.
                    Conversion.DegToDms(Math.Abs(DecimalDegrees), precision, out dms, out dmName, out seconds);
                    if (showAbbreviation)
                    {
                        // Abbreviation.Get is used rather than the leading-space form because the
                        // seconds abbreviation already ends in a space.
                        return FastConvert.ToString(dms, 0, numberFormat)
                               + AbbreviationAngularUnitDMSDegree
                               + FastConvert.ToString(dmName, 2, numberFormat)
                               + AbbreviationAngularUnitDMSMinutes
                               + FastConvert.ToString(seconds, 2, precision, numberFormat)
                               + AbbreviationAngularUnitDMSSeconds
                               + (showHemisphere ? Abbreviation.Get(Hemisphere) : string.Empty);
                    }

                    // Without abbreviations, the three fields are separated by single spaces.
                    return FastConvert.ToString(dms, 0, numberFormat) + " "
                           + FastConvert.ToString(dmName, 2, numberFormat) + " "
                           + FastConvert.ToString(seconds, 2, precision, numberFormat)
                           + (showHemisphere ? Abbreviation.GetWithLeadingSpace(Hemisphere) : string.Empty);
                // Units not handled above fall back to radians instead of throwing, unlike
                // ConvertTo.
                default:
                    latitude = Value;

                    // by default 
                    if (showAbbreviation)
                    {
                        abbreviation = AbbreviationAngularUnitRadian;
                    }

                    break;
            }

            if (showAbbreviation == false)
            {
                // As in the DMS branch, the number is printed without its sign; only the
                // hemisphere suffix tells north from south.
                return FastConvert.ToString(Math.Abs(latitude), 0, precision, numberFormat) + (showHemisphere ? Abbreviation.GetWithLeadingSpace(Hemisphere) : string.Empty);
            }

            return FastConvert.ToString(Math.Abs(latitude), 0, precision, numberFormat) + abbreviation + (showHemisphere ? Abbreviation.GetWithLeadingSpace(Hemisphere) : string.Empty);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Remaps the input value within the provided limits.
        /// </summary>
        /// <param name="item">
        /// value to be ensured.
        /// </param>
        /// <param name="start">
        /// Start limit
        /// </param>
        /// <param name="end">
        /// End Limit
        /// </param>
        private static void Ensure(ref double item, double start, double end)
        {
            // The upper bound is tested first. NaN fails both comparisons and passes through
            // unchanged, which is why callers screen NaN before getting here.
            if (item > end)
            {
                item = end;
                return;
            }

            if (item < start)
            {
                item = start;
            }
        }

        /// <summary>
        /// Remaps the numeric value of the current instance according to the provided angular unit.
        /// <para>
        /// If the numeric value is smaller or larger than the limits given,
        /// this method will reposition them accordingly.
        /// </para>
        /// </summary>
        /// <param name="value">
        /// value to be ensured
        /// </param>
        /// <param name="unit">
        /// angular unit of the input value.
        /// </param>
        private static void Normalize(ref double value, AngularUnit unit)
        {
            // Any unit other than the four listed throws ArgumentException here, before ToValue
            // reaches its own switch.
            switch (unit)
            {
                case AngularUnit.Radians:

                    // Smaller than -Pi/2 or larger than Pi/2
                    Ensure(ref value, -MathPrecision.HalfPiAngle, MathPrecision.HalfPiAngle);
                    return;
                case AngularUnit.Grads:
                    Ensure(ref value, -100d, 100d);
                    return;
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                    Ensure(ref value, -MathPrecision.RightAngleDegree, MathPrecision.RightAngleDegree);
                    return;
                case AngularUnit.DecimalDMS:
                    // A DD.MMss number cannot be clamped field by field. It is converted to
                    // decimal degrees, clamped to ±90 there, and converted back to the DD.MMss
                    // form that ToValue expects next.
                    value = Conversion.DecimalDmsToDeg(value);
                    Ensure(ref value, -MathPrecision.RightAngleDegree, MathPrecision.RightAngleDegree);
                    value = Conversion.DegToDms(value);
                    // break here has the same effect as the return in the other cases.
                    break;
                default:
                    throw new ArgumentException("Angular unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the specified value to the specified hemisphere
        /// </summary>
        /// <param name="value">
        /// latitude value.
        /// </param>
        /// <param name="hemisphere">
        /// hemisphere where the original value lies.
        /// </param>
        /// <returns>
        /// hemisphered <see cref="Latitude"/> value expressed in radians.
        /// </returns>
        private static double ToHemisphere(double value, Hemisphere hemisphere)
        {
            // Only a sign flip. A value already on the requested side is returned as is, so -0.3
            // with North gives 0.3 and 0.3 with North stays 0.3. Zero stays zero for either
            // hemisphere.
            switch (hemisphere)
            {
                case Hemisphere.North:
                    return value >= 0 ? value : -value;
                case Hemisphere.South:
                    return value <= 0 ? value : -value;
                default:
                    // Any hemisphere other than North or South throws, including when passed to
                    // the constructors that take one.
                    throw new ArgumentException("Invalid Hemisphere", "hemisphere");
            }
        }

        /// <summary>
        /// Return the double value of the current latitude instance, expressed in decimal form: "DD.MM.ssss".
        /// </summary>
        /// <returns>
        /// angular value, expressed in decimal form: "DD.MM.ssss".
        /// </returns>
        private double ToDecimalDdMmSs()
        {
            return Conversion.RadToDecimalDMS(Value);
        }

        /// <summary>
        /// Returns the double value of the current latitude instance, expressed in degrees.
        /// </summary>
        /// <returns>
        /// angular value, expressed in degrees.
        /// </returns>
        private double ToDecimalDegrees()
        {
            return Value * Conversion.RadianToDegree;
        }

        /// <summary>
        /// Returns the double value of the current latitude instance, expressed in grads.
        /// </summary>
        /// <returns>
        /// angular value, expressed in grads.
        /// </returns>
        private double ToGrads()
        {
            return Value * Conversion.RadianToGrad;
        }

        /// <summary>
        /// Converts the latitude to radians.
        /// </summary>
        /// <param name="value">
        /// Upon input, the value expressed in certain angular unit.
        /// </param>
        /// <param name="unit">
        /// angular unit of the input value.
        /// </param>
        private void ToRadians(double value, AngularUnit unit)
        {
            // Unit is assigned before the conversion runs. If ToValue throws for an unknown unit,
            // the instance keeps the new Unit alongside its previous value. Every constructor and
            // unit setter funnels through here, which keeps latitudeValue in radians and inside
            // the clamped range.
            Unit = unit;
            // Out-of-range input is clamped, not wrapped. 120 decimal degrees is stored as π/2 and
            // -130 grads as -π/2, while Unit still records the unit the caller passed.
            latitudeValue = ToValue(value, unit);
        }

        #endregion
    }
}
