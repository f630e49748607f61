using System;
using System.Collections.Generic;


namespace Alrinor.Sprout.Math.Units
{
  using Math = System.Math;

  /// <summary>
  /// Represents the longitude measured in angular units.
  /// </summary>
  public sealed class Longitude : IComparable<Longitude>, IEquatable<Longitude>
  {
    #region Fields

    /// <summary>
    /// The radian and gon abbreviations carry a leading space so they follow the number. The DMS
    /// ones carry a trailing space to separate the next part. The plain degree abbreviation used
    /// for decimal degrees has neither.
    /// </summary>
    private static readonly string AbbreviationAngularUnitRadian = " " + Properties.Resources.Abbreviation_AngularUnit_Radian;
    private static readonly string AbbreviationAngularUnitGon = " " + Properties.Resources.Abbreviation_AngularUnit_Gon;
    private static readonly string AbbreviationAngularUnitDMSDegree = Properties.Resources.Abbreviation_AngularUnit_Degree + " ";
    private static readonly string AbbreviationAngularUnitDMSMinutes = Properties.Resources.Abbreviation_AngularUnit_Minutes + " ";
    private static readonly string AbbreviationAngularUnitDMSSeconds = Properties.Resources.Abbreviation_AngularUnit_Seconds + " ";

    /// <summary>
    /// Holds radians within [-π, π] after wrapping, or NaN for an invalid longitude.
    /// </summary>
    private double longitudeValue = 0;
    /// <summary>
    /// Each static property below returns this same shared instance on every call. The date line
    /// and the maximum both hold π. The minimum keeps -π, because Ensure leaves either bound
    /// unchanged.
    /// </summary>
    private static readonly Longitude InternationalDatelineLongitude = new Longitude(Math.PI);
    private static readonly Longitude InvalidLongitude = new Longitude(Double.NaN);
    private static readonly Longitude MaximumLongitude = new Longitude(Math.PI);
    private static readonly Longitude MinimumLongitude = new Longitude(-Math.PI);
    private static readonly Longitude PrimeMeridianLongitude = new Longitude(0);

    #endregion Fields


    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class with angular unit radians.
    /// </summary>
    /// <param name="value">The longitude value in radians.</param>
    public Longitude(Double value)
    {
      ToRadians(value, AngularUnit.Radians);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class.
    /// </summary>
    /// <param name="value">The value in angular unit.</param>
    /// <param name="unit">The angular unit.</param>
    public Longitude(Double value, AngularUnit unit)
    {
      ToRadians(value, unit);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class.
    /// </summary>
    /// <param name="value">The value in angular unit.</param>
    /// <param name="unit">The angular unit.</param>
    public Longitude(Int32 value, AngularUnit unit)
    {
      ToRadians(value, unit);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class by using
    /// <see cref="AngularUnit.DecimalDegrees"/> as units for degrees, minutes and seconds.
    /// </summary>
    /// <param name="degrees">The degrees to initialize this instance.</param>
    /// <param name="minutes">The minutes to initialize this instance.</param>
    /// <param name="seconds">The seconds to initialize this instance.</param>
    public Longitude(Int32 degrees, Int32 minutes, Double seconds)
    {
      // Conversion.DmsSign derives the sign from all three parts. An Int32 degrees part of zero
      // cannot carry a negative sign for values under one degree.
      ToRadians(Conversion.DmsToDeg(Conversion.DmsSign(degrees, minutes, seconds), degrees, minutes, seconds), AngularUnit.DecimalDegrees);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class by using
    /// <see cref="AngularUnit.DecimalDegrees"/> as units for degrees and minuts.
    /// </summary>
    /// <param name="degrees">The degrees to initialize this instance.</param>
    /// <param name="minutes">The minutes to initialize this instance.</param>
    public Longitude(Int32 degrees, Double minutes)
    {
      // Same as above, with the sign derived from degrees and minutes through DmSign.
      ToRadians(Conversion.DmToDeg(Conversion.DmSign(degrees, minutes), degrees, minutes), AngularUnit.DecimalDegrees);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class by using
    /// <see cref="AngularUnit.DecimalDegrees"/>.
    /// </summary>
    /// <param name="value">The longitude value in absolute values.</param>
    /// <param name="hemisphere">The hemisphere for building the sign.</param>
    public Longitude(Double value, Hemisphere hemisphere)
      : this(ToHemisphere(Math.Abs(value), hemisphere), AngularUnit.DecimalDegrees)
    { }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class by using the unit specified
    /// <paramref name="unit"/>.
    /// </summary>
    /// <param name="value">The longitude value in absolute values.</param>
    /// <param name="unit">The angular unit.</param>
    /// <param name="hemisphere">The hemisphere for building the sign.</param>
    public Longitude(Double value, AngularUnit unit, Hemisphere hemisphere)
      : this(ToHemisphere(value, hemisphere), unit)
    { }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class by using the unit specified
    /// <paramref name="unit"/>.
    /// </summary>
    /// <param name="value">The longitude value in absolute values.</param>
    /// <param name="unit">The angular unit.</param>
    /// <param name="hemisphere">The hemisphere for building the sign.</param>
    public Longitude(Int32 value, AngularUnit unit, Hemisphere hemisphere)
      : this(ToHemisphere(value, hemisphere), unit)
    { }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class using
    /// <see cref="AngularUnit.DecimalDMS"/> as units for degrees, minutes and seconds.
    /// </summary>
    /// <param name="degrees">The degrees to initialize this instance.</param>
    /// <param name="minutes">The minutes to initialize this instance.</param>
    /// <param name="seconds">The seconds to initialize this instance.</param>
    /// <param name="hemisphere">The hemisphere for building the sign.</param>
    public Longitude(Int32 degrees, Int32 minutes, Double seconds, Hemisphere hemisphere)
    {
      // Takes absolute values of every part, so only the hemisphere decides the sign.
      Double val = Conversion.DmsToDeg(Math.Abs(degrees), Math.Abs(minutes), Math.Abs(seconds));
      val = ToHemisphere(val, hemisphere);

      Unit = AngularUnit.DecimalDMS;
      // Goes through dd.mmss, so Normalize wraps the value in DMS form and Unit stays DecimalDMS.
      longitudeValue = ToValue(Conversion.DegToDms(val), AngularUnit.DecimalDMS);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class using
    /// <see cref="AngularUnit.DecimalDMS"/> as units for degrees and minutes.
    /// </summary>
    /// <param name="degrees">The degrees to initialize this instance.</param>
    /// <param name="minutes">The minutes to initialize this instance.</param>
    /// <param name="hemisphere">The hemisphere for building the sign.</param>
    public Longitude(Int32 degrees, Double minutes, Hemisphere hemisphere)
    {
      Double val = Conversion.DmToDeg(Math.Abs(degrees), Math.Abs(minutes));
      val = ToHemisphere(val, hemisphere);

      Unit = AngularUnit.DecimalDMS;
      // Same as above: wrapped in DMS form, with Unit left as DecimalDMS.
      longitudeValue = ToValue(Conversion.DegToDms(val), AngularUnit.DecimalDMS);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class using
    /// <see cref="AngularUnit.DecimalDegrees"/> and the specified prime meridian.
    /// </summary>
    /// <param name="value">The longitude value in absolute values.</param>
    /// <param name="hemisphere">The hemisphere to apply to the <paramref name="value"/>.</param>
    /// <param name="primeMeridian">The prime meridian to apply to the <paramref name="value"/></param>
    public Longitude(Double value, Hemisphere hemisphere, PrimeMeridianType primeMeridian)
      : this((ToHemisphere(value, hemisphere)).ToGreenwich(primeMeridian, AngularUnit.DecimalDegrees))
    {
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="Longitude"/> class using the
    /// specified <paramref name="unit"/> and prime meridian.
    /// </summary>
    /// <param name="value">The longitude value in absolute values.</param>
    /// <param name="unit">The angular unit.</param>
    /// <param name="hemisphere">The hemisphere for building the sign.</param>
    /// <param name="primeMeridian">The prime meridian to apply to the <paramref name="value"/></param>
    public Longitude(Double value, AngularUnit unit, Hemisphere hemisphere, PrimeMeridianType primeMeridian)
      : this((ToHemisphere(value, hemisphere)).ToGreenwich(primeMeridian, unit).ToLongitudeInUnit(unit), unit)
    {
    }

    #endregion Constructors


    #region Properties

    /// <summary>
    /// Gets a <see cref="Longitude"/> instance initialize with International Date Line.
    /// </summary>
    public static Longitude InternationalDateline
    {
      get { return InternationalDatelineLongitude; }
    }


    /// <summary>
    /// Gets an invalid <see cref="Longitude"/> instance initialized with <see cref="Double.NaN"/>.
    /// </summary>
    public static Longitude Invalid
    {
      get { return InvalidLongitude; }
    }


    /// <summary>
    /// Gets the greates <see cref="Longitude"/> instance this type can store, <see cref="Math.PI"/>.
    /// </summary>
    public static Longitude Maximum
    {
      get { return MaximumLongitude; }
    }


    /// <summary>
    /// Gets the smallest <see cref="Longitude"/> instance this type can store, -<see cref="Math.PI"/>.
    /// </summary>
    public static Longitude Minimum
    {
      get { return MinimumLongitude; }
    }


    /// <summary>
    /// Gets a <see cref="Longitude"/> instance initialize with prime meridian (<c>0</c>).
    /// </summary>
    public static Longitude PrimeMeridian
    {
      get { return PrimeMeridianLongitude; }
    }


    /// <summary>
    /// Gets or sets the longitude in decimal degrees.
    /// </summary>
    /// <value>The longitude value in decimal degrees.</value>
    public Double DecimalDegrees
    {
      get { return ToDecimalDegrees(); }
      set { ToRadians(value, AngularUnit.DecimalDegrees); }
    }


    /// <summary>
    /// Gets or sets the longituide in decimal dd.mm.ss.
    /// </summary>
    /// <value>The longitude value in decimal dd.mm.ss.</value>
    public Double DecimalDms
    {
      get { return ToDecimalDdMmSs(); }
      set { ToRadians(value, AngularUnit.DecimalDMS); }
    }


    /// <summary>
    /// Gets or sets the longitude in grads.
    /// </summary>
    /// <value>The longitude value in grads.</value>
    public Double Grads
    {
      get { return ToGrads(); }
      set { ToRadians(value, AngularUnit.Grads); }
    }


    /// <summary>
    /// Gets or sets the hemisphere that is calculated by the sign of the longitude value.
    /// </summary>
    /// <value>The hemisphere.</value>
    public Hemisphere Hemisphere
    {
      // Zero, including negative zero, reads as East. NaN fails the test and reads as West.
      get { return longitudeValue >= 0 ? Hemisphere.East : Hemisphere.West; }
      // Leaves Unit unchanged and replaces the radians with those of a new instance carrying the
      // requested sign.
      set { longitudeValue = this.ToHemisphere(value).Value; }
    }


    /// <summary>
    /// Gets a value indicating whether this instance is invalid.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is invalid; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsInvalid
    {
      // Infinite inputs also end up here, because ToValue maps them to NaN.
      get { return Double.IsNaN(Value); }
    }


    /// <summary>
    /// Gets or sets the unit.
    /// </summary>
    /// <value>The unit.</value>
    public AngularUnit Unit { get; set; }


    /// <summary>
    /// Gets or sets the longitude value.
    /// </summary>
    /// <value>The longitude value in radians.</value>
    public Double Value
    {
      get { return longitudeValue; }
      // The assigned number is read in the current Unit, while the getter always returns radians.
      // Example: after DecimalDegrees = 90 the Unit is DecimalDegrees, so a later Value = 90
      // stores 90 degrees, and Value then reads about 1.5708.
      set { ToRadians(value, Unit); }
    }

    #endregion Properties


    #region Operators

    /// <summary>
    /// Implements the operator +.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns>A new instance of Longitude.</returns>
    public static Longitude operator +(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      // The sum is rewrapped and returned in radians, whatever Unit the operands had. Example:
      // 170° + 20° = 190° is stored as -170°.
      return new Longitude(first.Value + second.Value);
    }


    /// <summary>
    /// Implements the operator +.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>A new instance of Longitude.</returns>
    public static Longitude operator +(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      // value is taken in radians, and the sum is rewrapped.
      return new Longitude(first.Value + value);
    }


    /// <summary>
    /// Implements the operator /.
    /// </summary>
    /// <param name="first">The first value.</param>
    /// <param name="second">The second value.</param>
    /// <returns>A new instance of Double.</returns>
    public static Double operator /(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      // Ratio of the raw radians, not wrapped. A zero divisor gives infinity or NaN without an
      // exception.
      return first.Value / second.Value;
    }


    /// <summary>
    /// Implements the operator /.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The longitude value.</param>
    /// <returns>A new instance of Longitude.</returns>
    public static Longitude operator /(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      // Dividing by zero gives infinity or NaN, which the constructor turns into an invalid
      // longitude.
      return new Longitude(first.Value / value);
    }


    /// <summary>
    /// Implements the operator ==.
    /// </summary>
    /// <param name="first">The first value.</param>
    /// <param name="second">The second value.</param>
    /// <returns>
    /// <c>true</c> if both instances has the same value; otherwise, <c>false</c>.
    /// </returns>
    public static Boolean operator ==(Longitude first, Longitude second)
    {
      // Casts to object so the null tests use reference comparison instead of calling this
      // operator again.
      if ((object)first == null && (object)second == null)
        return true;
      if ((object)first == null || (object)second == null)
        return false;
      return first.Equals(second);
    }


    /// <summary>
    /// Implements the operator ==.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>
    /// <c>true</c> if <paramref name="first"/> has the same value as <paramref name="value"/>,
    /// otherwise <c>false</c>.
    /// </returns>
    public static Boolean operator ==(Longitude first, Double value)
    {
      if (first == null)
        return false;
      // Compares raw radians with AlmostEqual and no wrap. Longitude(π) == -π is therefore false,
      // while Longitude(π) == Longitude(-π) is true. The value must be given in radians.
      return MathPrecision.AlmostEqual(first.Value, value);
    }


    /// <summary>
    /// Implements the operator &gt;.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns>
    /// <c>true</c> if the <paramref name="first"/> operand longitude value is larger
    /// than <paramref name="second"/> value.
    /// </returns>
    public static Boolean operator >(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      // Linear comparison of radians within [-π, π], not the shorter way round. A NaN operand
      // makes it false.
      return first.Value > second.Value;
    }


    /// <summary>
    /// Implements the operator &gt;.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>
    /// <c>true</c> if the <paramref name="first"/> operand longitude value is larger
    /// than <paramref name="value"/> (radian).
    /// </returns>
    public static Boolean operator >(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      return first.Value > value;
    }


    /// <summary>
    /// Implements the operator &gt;=.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns>
    /// <c>true</c> if the <paramref name="first"/> operand longitude value is larger or
    /// equal to <paramref name="second"/> value.
    /// </returns>
    public static Boolean operator >=(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      return first.Value >= second.Value;
    }


    /// <summary>
    /// Implements the operator &gt;=.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>
    /// <c>true</c> if the <paramref name="first"/> operand longitude value is larger
    /// or equal to <paramref name="value"/> (radian).
    /// </returns>
    public static Boolean operator >=(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      return first.Value >= value;
    }


    /// <summary>
    /// Implements the operator !=.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns>
    /// <c>true</c> if <paramref name="first"/> does not have the same value as <paramref name="second"/>,
    /// otherwise, <c>false</c>.
    /// </returns>
    public static Boolean operator !=(Longitude first, Longitude second)
    {
      return !(first == second);
    }


    /// <summary>
    /// Implements the operator !=.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>
    /// <c>true</c> if <paramref name="first"/> does not have the same value as <paramref name="value"/>,
    /// otherwise <c>false</c>.
    /// </returns>
    public static Boolean operator !=(Longitude first, Double value)
    {
      // Mirrors operator ==(Longitude, Double), which returns false for null.
      if (first == null)
        return true;

      return !MathPrecision.AlmostEqual(first.Value, value);
    }


    /// <summary>
    /// Implements the operator &lt;.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns><c>true</c> if the value of this instance is less than the ones of <paramref name="second"/>;
    /// otherwise, <c>false</c>.</returns>
    public static Boolean operator <(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      return first.Value < second.Value;
    }


    /// <summary>
    /// Implements the operator &lt;.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns><c>true</c> if the value of this instance is less than the ones of <paramref name="value"/>;
    /// otherwise, <c>false</c>.</returns>
    public static Boolean operator <(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      return first.Value < value;
    }


    /// <summary>
    /// Implements the operator &lt;=.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns><c>true</c> if the this instance is less than or equal to with the given value
    /// of <paramref name="second"/>; otherwise, <c>false</c>.</returns>
    public static Boolean operator <=(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      if (second == null)
        throw new ArgumentNullException("second");

      return first.Value <= second.Value;
    }


    /// <summary>
    /// Implements the operator &lt;=.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The second.</param>
    /// <returns><c>true</c> if the this instance is less than or equal to with the given value
    /// of <paramref name="value"/>; otherwise, <c>false</c>.</returns>
    public static Boolean operator <=(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      return first.Value <= value;
    }


    /// <summary>
    /// Implements the operator *.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>A new longitude instance.</returns>
    public static Longitude operator *(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      // The product is rewrapped: 100° × 2 = 200° is stored as -160°.
      return new Longitude(first.Value * value);
    }


    /// <summary>
    /// Implements the operator -.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    /// <returns>A new Longitude instance.</returns>
    public static Longitude operator -(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      return new Longitude(first.Value - second.Value);
    }


    /// <summary>
    /// Implements the operator -.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="value">The value.</param>
    /// <returns>A new Longitude instance.</returns>
    public static Longitude operator -(Longitude first, Double value)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      return new Longitude(first.Value - value);
    }


    /// <summary>
    /// Implements the operator -.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <returns>A new Longitude instance.</returns>
    public static Longitude operator -(Longitude first)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      // -π negates to π, which Ensure keeps, so Minimum negates to Maximum.
      return new Longitude(-first.Value);
    }

    #endregion Operators


    #region Public Methods

    /// <summary>
    /// Adds the first <see cref="Longitude"/> to the second <see cref="Longitude"/> value.
    /// </summary>
    /// <param name="first">The first longitude.</param>
    /// <param name="second">The second longitude.</param>
    /// <returns>The sum value in radians.</returns>
    public static Double Add(Double first, Double second)
    {
      // Both inputs are wrapped before adding, and the sum is wrapped again.
      return (new Longitude(first) + new Longitude(second)).Value;
    }


    /// <summary>
    /// Computes the mean value between two angles.
    /// </summary>
    /// <param name="first">The first angle value.</param>
    /// <param name="second">The second angle value.</param>
    /// <returns>The mean value</returns>
    public static Longitude Mean(Longitude first, Longitude second)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      // Averages unit vectors rather than raw numbers, so the mean respects the wrap. Example: for
      // 179° and -179° the sines cancel and the cosines sum to about -1.9997. Atan2(0, -1.9997)
      // then gives 180°, where the arithmetic mean would give 0°. For opposite longitudes the
      // vectors cancel and only rounding remains. For 0 and π, sin π is about 1.2e-16 and the
      // cosine sum is 0, so Atan2 returns π/2.
      Double y = Math.Sin(first.Value) + Math.Sin(second.Value);
      Double x = Math.Cos(first.Value) + Math.Cos(second.Value);

      return new Longitude(Math.Atan2(y, x));
    }


    /// <summary>
    /// Computes the mean value between two angles.
    /// </summary>
    /// <param name="first">The first angle value.</param>
    /// <param name="second">The second angle value.</param>
    /// <returns>The mean value</returns>
    public static Double Mean(Double first, Double second)
    {
      return Mean(new Longitude(first), new Longitude(second)).Value;
    }


    /// <summary>
    /// Computes the mean value among the specified longitudes.
    /// </summary>
    /// <param name="longitudes">The longitudes.</param>
    /// <returns>The mean value</returns>
    public static Longitude Mean(ICollection<Longitude> longitudes)
    {
      if (longitudes == null)
        throw new ArgumentNullException("longitudes");
      // With no elements both sums stay zero and Atan2 would return 0, as if the mean were the
      // prime meridian, so an empty collection is refused.
      if (longitudes.Count == 0)
        throw new ArgumentException("Empty list", "longitudes");

      Double y = 0.0;
      Double x = 0.0;

      // Elements must not be null, since each one is read through Value.
      foreach (Longitude longitude in longitudes)
      {
        y += Math.Sin(longitude.Value);
        x += Math.Cos(longitude.Value);
      }

      return new Longitude(Math.Atan2(y, x));
    }


    /// <summary>
    /// Computes the mean value among the specified longitudes.
    /// </summary>
    /// <param name="longitudes">The longitudes.</param>
    /// <returns>The mean value</returns>
    public static Double Mean(ICollection<Double> longitudes)
    {
      if (longitudes == null)
        throw new ArgumentNullException("longitudes");
      if (longitudes.Count == 0)
        throw new ArgumentException("Empty list", "longitudes");

      Double y = 0.0;
      Double x = 0.0;

      foreach (Double longitude in longitudes)
      {
        y += Math.Sin(longitude);
        x += Math.Cos(longitude);
      }

      return new Longitude(Math.Atan2(y, x)).Value;
    }


    /// <summary>
    /// Computes the minor relative difference between two angles.
    /// Returns a result into radians.
    /// </summary>
    /// <param name="first">The first value.</param>
    /// <param name="second">The second value.</param>
    /// <returns>A <see cref="Double"/> poining the relative difference in radians.</returns>
    public static Double RelativeDifference(Longitude first, Longitude second)
    {
      // The subtraction wraps the difference d to [-π, π]. Then π - |abs(d) - π| equals |d|, so
      // the result lies in [0, π]. Example: 170° and -170° differ by 340°, which wraps to -20°,
      // and 180 - |20 - 180| = 20°. Null arguments throw ArgumentNullException from the
      // subtraction operator.
      return Math.PI - Math.Abs(Math.Abs((first - second).Value) - Math.PI);
    }


    /// <summary>
    /// Computes the minor relative difference between two angles.
    /// Returns a result into radians.
    /// </summary>
    /// <param name="first">The first value.</param>
    /// <param name="second">The second value.</param>
    /// <returns>A <see cref="Double"/> poining the relative difference in radians.</returns>
    public static Double RelativeDifference(Double first, Double second)
    {
      return RelativeDifference(new Longitude(first), new Longitude(second));
    }


    /// <summary>
    /// Subtracts the first <see cref="Longitude"/> to the second <see cref="Longitude"/> value.
    /// </summary>
    /// <param name="first">The first value.</param>
    /// <param name="second">The second value.</param>
    /// <returns>The difference value in radians.</returns>
    public static Double Subtract(Double first, Double second)
    {
      // Both inputs are wrapped before subtracting, and the difference is wrapped again.
      return (new Longitude(first) - new Longitude(second)).Value;
    }

    /// <summary>
    /// Negates the specified item.
    /// </summary>
    /// <param name="first">The first longitude item.</param>
    public static Longitude Negate(Longitude first)
    {
      if (first == null)
        throw new ArgumentNullException("first");

      // Same as unary minus: -π becomes π.
      return new Longitude(-first.Value);
    }


    /// <summary>
    /// Computes the string representation for the value specified using the unit specified for output conversion.
    /// </summary>
    /// <param name="value">The angular value.</param>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <returns>A string representation for the value converted in the specified unit.</returns>
    public static String ToString(Double value, AngularUnit unit, Int32 precision)
    {
      return (new Longitude(value)).ToString(unit, precision);
    }


    /// <summary>
    /// Computes the string representation for the value specified using the unit specified for output conversion.
    /// </summary>
    /// <param name="value">The angular value.</param>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <param name="showAbbreviation">If <c>true</c> the string will contain the abbreviations too.</param>
    /// <returns>A string representation for the value converted in the specified unit.</returns>
    public static String ToString(Double value, AngularUnit unit, Int32 precision, Boolean showAbbreviation)
    {
      return (new Longitude(value)).ToString(unit, precision, showAbbreviation);
    }


    /// <summary>
    /// Computes the string representation for the value specified.
    /// </summary>
    /// <param name="value">The angular value.</param>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <param name="showAbbreviation">If <c>true</c> the string will contain the abbreviations too.</param>
    /// <param name="showHemisphere">If the property is <c>true</c> the string will contain the hemisphere als sgn chartr.</param>
    /// <returns>The string representation for the value specified.</returns>
    /// <remarks>The string is converted using the <see cref="Longitude.Unit"/> unit.</remarks>
    public static String ToString(Double value, AngularUnit unit, Int32 precision, Boolean showAbbreviation, Boolean showHemisphere)
    {
      return (new Longitude(value)).ToString(unit, precision, showAbbreviation, showHemisphere);
    }


    /// <summary>
    /// Computes the string representation for the value specified.
    /// </summary>
    /// <param name="value">The angular value.</param>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <param name="showAbbreviation">If <c>true</c> the string will contain the abbreviations too.</param>
    /// <param name="showHemisphere">If the property is <c>true</c> the string will contain the hemisphere als sgn chartr.</param>
    /// <param name="numberFormat"><see cref="Alrinor.Sprout.Math.MathNumberFormat"/></param>
    /// <returns>The string representation for the value specified.</returns>
    /// <remarks>The string is converted using the <see cref="Longitude.Unit"/> unit.</remarks>
    public static String ToString(Double value, AngularUnit unit, Int32 precision, Boolean showAbbreviation, Boolean showHemisphere, MathNumberFormat numberFormat)
    {
      return (new Longitude(value)).ToString(unit, precision, showAbbreviation, showHemisphere, numberFormat);
    }


    /// <summary>
    /// Converts the value from radians to the specified angular unit.
    /// </summary>
    /// <param name="value">The angular value.</param>
    /// <param name="unit">The unit to convert.</param>
    public static Double ToUnit(Double value, AngularUnit unit)
    {
      // value is in radians, and NaN or infinity returns NaN.
      if (Double.IsNaN(value) || Double.IsInfinity(value))
        return double.NaN;

      // Wraps first so the result stays in range: 4 rad becomes -2.283 rad, which is -130.8°.
      Normalize(ref value, AngularUnit.Radians);

      switch (unit)
      {
        case AngularUnit.Radians:
          return value;
        case AngularUnit.Grads:
          // π radians equal 200 grads.
          return value * (200.0 / Math.PI);
        case AngularUnit.Degree:
        case AngularUnit.DecimalDegrees:
          return value * (180.0 / Math.PI);
        case AngularUnit.DecimalDMS:
          return Conversion.RadToDecimalDMS(value);
      }

      throw new ArgumentException("Angular unit not specified", "unit");
    }


    /// <summary>
    /// Converts the value specified in the given angular unit in radians.
    /// </summary>
    /// <param name="value">The angular value.</param>
    /// <param name="unit">The current angular unit.</param>
    /// <returns>The angular value converted in radians.</returns>
    public static Double ToValue(Double value, AngularUnit unit)
    {
      // NaN and infinite input return NaN before the unit is checked. An undefined unit is
      // therefore rejected only for finite values, and an infinity becomes an invalid longitude
      // instead of an error.
      if (Double.IsNaN(value) || Double.IsInfinity(value))
        return double.NaN;

      // Wraps in the source unit before scaling, so stored radians always lie in [-π, π]. Example:
      // 190 decimal degrees becomes -170, and -170 × π / 180 = -2.967 rad.
      Normalize(ref value, unit);

      switch (unit)
      {
        case AngularUnit.Radians:
          return value;
        case AngularUnit.Grads:
          return value * (Math.PI / 200.0);
        case AngularUnit.Degree:
        case AngularUnit.DecimalDegrees:
          return value * (Math.PI / 180.0);
        case AngularUnit.DecimalDMS:
          // Normalize has already returned the value to dd.mmss, so it is converted to degrees
          // here before scaling.
          return (Conversion.DecimalDmsToDeg(value)) * (Math.PI / 180.0);
      }

      throw new ArgumentException("Angular unit not specified", "unit");
    }


    /// <summary>
    /// Tries to parse the string and builds the longitude value using the specified
    /// dms kind and format provider.
    /// </summary>
    /// <param name="value">The value to be parsed.</param>
    /// <param name="dmsKind">The dms kind to use.</param>
    /// <param name="longitude">The longitude value</param>
    public static Boolean TryParse(String value, DMSKind dmsKind, out Double longitude)
    {
      return TryParse(value, dmsKind, null, out longitude);
    }


    /// <summary>
    /// Tries to parse the string and builds the longitude value using the specified
    /// dms kind and format provider.
    /// </summary>
    /// <param name="value">The value to be parsed.</param>
    /// <param name="dmsKind">The dms kind to use.</param>
    /// <param name="formatProvider">The format provider to use for building the longitude</param>
    /// <param name="longitude">The longitude value</param>
    public static Boolean TryParse(String value, DMSKind dmsKind, IFormatProvider formatProvider, out Double longitude)
    {
      // The out parameter must be assigned on every path, and NaN marks failure. Null or empty
      // text returns false without calling Parser.
      longitude = Double.NaN;
      if (String.IsNullOrEmpty(value))
        return false;

      return Parser.TryParseLongitude(value, dmsKind, formatProvider, out longitude);
    }


    /// <summary>
    /// Gets the angular unit from a string value.
    /// </summary>
    /// <param name="str">The angular unit as string.</param>
    /// <returns>The angular unit represented by the string specified.</returns>
    public static AngularUnit UnitFromString(String str)
    {
      if (String.IsNullOrEmpty(str))
        return AngularUnit.Undefined;

      // Matching ignores case and surrounding spaces, and GONS is accepted as a synonym for Grads.
      // Unknown text returns Undefined, which the conversions reject with ArgumentException.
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
        default:
          return AngularUnit.Undefined;
      }
    }


    /// <summary>
    /// Computes the weighted mean value between two longitudes.
    /// The value returned is in radians.
    /// </summary>
    /// <param name="first">The first longitude.</param>
    /// <param name="second">The second longitude.</param>
    /// <param name="weightFirst">The weight value for the first angle.</param>
    /// <param name="weightSecond">The weight value for the second angle.</param>
    /// <returns>The weighted mean value of angles expressed in radians.</returns>
    public static Longitude WeightedMean(Longitude first, Longitude second, Double weightFirst, Double weightSecond)
    {
      if (first == null)
        throw new ArgumentNullException("first");
      if (second == null)
        throw new ArgumentNullException("second");

      // Each unit vector is scaled by its weight, so only the ratio of the weights matters: 1 and
      // 3 give the same mean as 2 and 6. A negative weight turns its vector to the opposite
      // direction.
      Double y = Math.Sin(first.Value) * weightFirst + Math.Sin(second.Value) * weightSecond;
      Double x = Math.Cos(first.Value) * weightFirst + Math.Cos(second.Value) * weightSecond;

      return new Longitude(Math.Atan2(y, x));
    }


    /// <summary>
    /// Computes the weighted mean value between two longitudes.
    /// The value returned is in radians.
    /// </summary>
    /// <param name="first">The first longitude.</param>
    /// <param name="second">The second longitude.</param>
    /// <param name="weightFirst">The weight value for the first angle.</param>
    /// <param name="weightSecond">The weight value for the second angle.</param>
    /// <returns>The weighted mean value of angles expressed in radians.</returns>
    public static Double WeightedMean(Double first, Double second, Double weightFirst, Double weightSecond)
    {
      return WeightedMean(new Longitude(first), new Longitude(second), weightFirst, weightSecond).Value;
    }


    /// <summary>
    /// Computes the weighted mean of the specified longitudes.
    /// The value returned is in radians.
    /// </summary>
    /// <param name="longitudes">The longitudes..</param>
    /// <param name="weights">The weights.</param>
    /// <returns>The weighted mean value of angles expressed in radians.</returns>
    public static Longitude WeightedMean(ICollection<Longitude> longitudes, IList<Double> weights)
    {
      if (longitudes == null)
        throw new ArgumentNullException("longitudes");
      if (longitudes.Count == 0)
        throw new ArgumentException("Empty list", "longitudes");
      if (weights == null)
        throw new ArgumentNullException("weights");
      if (weights.Count == 0)
        throw new ArgumentException("Empty list", "weights");
      // Equal counts keep weights[index] inside the list for every enumerated element.
      if (longitudes.Count != weights.Count)
        throw new ArgumentException("The number of angles must be equal with the number of specified weights");

      Double y = 0.0;
      Double x = 0.0;
      Int32 index = 0;
      foreach (Longitude longitude in longitudes)
      {
        // Weights pair with longitudes by the enumeration order of the collection, so that order
        // must match the indexes in weights.
        Double weight = weights[index++];
        y += Math.Sin(longitude.Value) * weight;
        x += Math.Cos(longitude.Value) * weight;
      }

      return new Longitude(Math.Atan2(y, x));
    }


    /// <summary>
    /// Computes the weighted mean of the specified longitudes.
    /// The value returned is in radians.
    /// </summary>
    /// <param name="longitudes">The longitudes..</param>
    /// <param name="weights">The weights.</param>
    /// <returns>The weighted mean value of angles expressed in radians.</returns>
    public static Double WeightedMean(ICollection<Double> longitudes, IList<Double> weights)
    {
      if (longitudes == null)
        throw new ArgumentNullException("longitudes");
      if (longitudes.Count == 0)
        throw new ArgumentException("Empty list", "longitudes");
      if (weights == null)
        throw new ArgumentNullException("weights");
      if (weights.Count == 0)
        throw new ArgumentException("Empty list", "weights");
      if (longitudes.Count != weights.Count)
        throw new ArgumentException("The number of angles must be equal with the number of specified weights");

      Double y = 0.0;
      Double x = 0.0;

      Int32 index = 0;
      foreach (Double longitude in longitudes)
      {
        Double weight = weights[index++];

        y += Math.Sin(longitude) * weight;
        x += Math.Cos(longitude) * weight;
      }

      return new Longitude(Math.Atan2(y, x)).Value;
    }

    #endregion Public Methods


    #region Longitude, IComparable<Longitude> Member Support

    /// <summary>
    /// Adds the specified longitude value to another longitude instance.
    /// </summary>
    /// <param name="longitude">The longitude.</param>
    /// <returns>A <see cref="Longitude"/> instance with the sum value.</returns>
    public Longitude Add(Longitude longitude)
    {
      return this + longitude;
    }


    /// <summary>
    /// <see cref="Longitude.Add(System.Double)"/> method.
    /// </summary>
    /// <param name="longitude">The longitude value to add.</param>
    /// <returns>The sum of both longitude values.</returns>
    public Longitude Add(Double longitude)
    {
      return this + longitude;
    }


    /// <summary>
    /// <see cref="Longitude.Add(System.Double,Alrinor.Sprout.Math.Units.AngularUnit)"/> method.
    /// </summary>
    /// <param name="longitude">The longitude value to add.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>
    /// The sum of both longitude values.
    /// </returns>
    public Longitude Add(Double longitude, AngularUnit unit)
    {
      return Add(new Longitude(longitude, unit));
    }


    /// <summary>
    /// <see cref="M:IComparable&lt;T&gt;.CompareTo(T)"/> method.
    /// </summary>
    /// <param name="other">The longitude instance.</param>
    /// <returns>One of the following values:
    /// <list type="bullet">
    /// <item>Value</item>
    /// <description>Condition</description>
    /// <item>--------</item>
    /// <description>---</description>
    /// <item>Negative</item>
    /// <description>This instance is less than the other parameter.</description>
    /// <item>Zero</item>
    /// <description>This instance is equal to other.</description>
    /// <item>Positive</item>   
    /// <description>This instance is greater than the other parameter.</description>
    /// </list>
    /// </returns>
    public Int32 CompareTo(Longitude other)
    {
      if (other == null)
        throw new ArgumentNullException("other");

      // Plain comparison of radians with no tolerance and no wrap. Double.CompareTo orders NaN
      // before every number, so invalid longitudes sort first.
      return Value.CompareTo(other.Value);
    }


    /// <summary>
    /// <see cref="IComparable.CompareTo(System.Object)"/>
    /// </summary>
    /// <param name="item">The longitude as double value in radians.</param>
    /// <returns>One of the following values:
    /// <list type="bullet">
    /// <item>Value</item>
    /// <description>Condition</description>
    /// <item>--------</item>
    /// <description>---</description>
    /// <item>Negative</item>
    /// <description>This instance is less than the other parameter.</description>
    /// <item>Zero</item>
    /// <description>This instance is equal to other.</description>
    /// <item>Positive</item>   
    /// <description>This instance is greater than the other parameter.</description>
    /// </list>
    /// </returns>
    public Int32 CompareTo(Double item)
    {
      // item is taken as raw radians and is not wrapped, so 4 compares as 4, not as -2.283.
      return Value.CompareTo(item);
    }


    /// <summary>
    /// <see cref="IComparable.CompareTo(System.Object)"/>
    /// </summary>
    /// <param name="item">The longitude as double value expressed in the unit specified.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>One of the following values.
    /// <list type="bullet">
    /// <item>Value</item>
    /// <description>Condition</description>
    /// <item>--------</item>
    /// <description>---</description>
    /// <item>Negative</item>
    /// <description>This instance is less than the other parameter.</description>
    /// <item>Zero</item>
    /// <description>This instance is equal to other.</description>
    /// <item>Positive</item>   
    /// <description>This instance is greater than the other parameter.</description>
    /// </list>
    /// </returns>
    public Int32 CompareTo(Double item, AngularUnit unit)
    {
      // Unlike the overload above, item is wrapped by the constructor before comparing.
      return CompareTo(new Longitude(item, unit));
    }


    /// <summary>
    /// Compares this instance to a specified object and returns an integer that
    /// indicates whether this instance is earlier than, the same as, or later than
    /// the specified <see cref="Longitude"/> object.
    /// </summary>
    /// <param name="value">An object that evaluates to a <see cref="Longitude"/>.</param>
    /// <returns>
    /// <list type="bullet">
    /// <item>Value</item>
    /// <description>Condition</description>
    /// <item>--------</item>
    /// <description>---</description>
    /// <item>Negative</item>
    /// <description>This instance is less than the other parameter.</description>
    /// <item>Zero</item>
    /// <description>This instance is equal to other.</description>
    /// <item>Positive</item>   
    /// <description>This instance is greater than the other parameter.</description>
    /// </list>
    /// </returns>
    public Int32 CompareTo(Object value)
    {
      // A non-Longitude argument throws InvalidCastException. Null reaches CompareTo(Longitude)
      // and throws ArgumentNullException.
      return CompareTo((Longitude) value);
    }


    /// <summary>
    /// Converts the longitude value into the units specified.
    /// </summary>
    /// <param name="unit">The unit to convert longitude to.</param>
    /// <returns>The value of this object in the unit specified.</returns>
    public Double ConvertTo(AngularUnit unit)
    {
      // Reads the stored radians through the property getters. Any unit outside the four throws
      // ArgumentException, unlike ToString, which falls back to radians.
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
      }

      throw new ArgumentException("Angular unit not specified", "unit");
    }


    /// <summary>
    /// Divides this longitude with the longitude specified in <paramref name="longitude"/>.
    /// </summary>
    /// <param name="longitude">The longitude to divide with.</param>
    /// <returns>The division of this instance with the other longitude specified.</returns>
    public Double Divide(Longitude longitude)
    {
      return this / longitude;
    }


    /// <summary>
    /// Divides this instance to the value specified in <paramref name="value"/>.
    /// </summary>
    /// <param name="value">The value to divide with.</param>
    /// <returns>A new instance with the value divided by <paramref name="value"/>.</returns>
    public Longitude Divide(Double value)
    {
      return this / value;
    }

    /// <summary>
    /// Divides this instance of the specified <paramref name="longitude"/>.
    /// </summary>
    /// <param name="longitude">The angular value to divide with.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>A new instance with the value divided by <paramref name="longitude"/>.</returns>
    public Double Divide(Double longitude, AngularUnit unit)
    {
      return Divide(new Longitude(longitude, unit));
    }


    /// <summary>
    /// <see cref="System.IEquatable&lt;Alrinor.Sprout.Math.Units.Longitude&gt;.Equals(Alrinor.Sprout.Math.Units.Longitude)"/>
    /// </summary>
    /// <param name="other">The other <see cref="Longitude"/> instance.</param>
    public Boolean Equals(Longitude other)
    {
      if ((object)other == null)
        return false;

      // Compares around the circle, so π and -π are equal here, even though CompareTo and the
      // ordering operators put them at opposite ends. The tolerance comes from
      // MathPrecision.AlmostZero.
      return MathPrecision.AlmostZero(RelativeDifference(this, other));
    }


    /// <summary>
    /// Determines whether this instance of longitude is equal to the other longitude instance.
    /// </summary>
    /// <param name="longitude">The other <see cref="Longitude"/> instance</param>
    /// <param name="tolerance">The tolerance from <see cref="MathTolerance"/>.</param>
    /// <returns><c>true</c> if this instance of longitude is equal to the <paramref name="longitude"/>.</returns>
    public Boolean Equals(Longitude longitude, Double tolerance)
    {
      // Unlike Equals(Longitude), a null longitude throws ArgumentNullException from the
      // subtraction.
      return MathPrecision.AlmostZero(RelativeDifference(this, longitude), tolerance);
    }


    /// <summary>
    /// Determines whether this instance and the specified object have
    /// the same value.
    /// </summary>
    /// <param name="obj">The object to compare.</param>
    /// <returns><c>true</c> if this object indicates the same
    /// value as <paramref name="obj"/>, otherwise, <c>false</c>.</returns>
    public override Boolean Equals(Object obj)
    {
      // as yields null for other types, which Equals(Longitude) maps to false.
      return Equals(obj as Longitude);
    }


    /// <summary>
    /// Returns the hashcode for this object.
    /// </summary>
    /// <returns>An <see cref="Int32"/> value.</returns>
    public override int GetHashCode()
    {
      return MathPrecision.GetHashCodeWithError(Value);
    }


    /// <summary>
    /// Determines whether the location is east of the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude.</param>
    /// <returns><c>true</c></returns>
    public Boolean IsEastOf(Longitude longitude)
    {
      // Plain value comparison, so 179° counts as east of -179°, even though the shorter way round
      // puts it 2° west.
      return IsLargerThan(longitude);
    }


    /// <summary>
    /// Indicates if this instance is larger (greater) than or equal to the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is larger than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsLargerOrEqualTo(Longitude longitude)
    {
      return this >= longitude;
    }


    /// <summary>
    /// Indicates if this instance is larger (greater) than or equal to the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is larger than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsLargerOrEqualTo(Double longitude)
    {
      return this >= longitude;
    }


    /// <summary>
    /// Indicates if this instance is larger (greater) than or equal to the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>
    ///   <c>true</c> if this instance is larger than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsLargerOrEqualTo(Double longitude, AngularUnit unit)
    {
      return IsLargerOrEqualTo(new Longitude(longitude, unit));
    }


    /// <summary>
    /// Indicates if this instance is larger (greater) than the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is larger than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsLargerThan(Longitude longitude)
    {
      return this > longitude;
    }


    /// <summary>
    /// Indicates if this instance is larger (greater) than the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is larger than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsLargerThan(Double longitude)
    {
      return this > longitude;
    }


    /// <summary>
    /// Indicates if this instance is larger (greater) than the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>
    ///   <c>true</c> if this instance is larger than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsLargerThan(Double longitude, AngularUnit unit)
    {
      return IsLargerThan(new Longitude(longitude, unit));
    }



    /// <summary>
    /// Indicates if this instance is smaller (less) than or equal to the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is smaller than or equal to <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsSmallerOrEqualTo(Longitude longitude)
    {
      return this <= longitude;
    }


    /// <summary>
    /// Indicates if this instance is smaller (less) than or equal to the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is smaller than or equal to <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsSmallerOrEqualTo(Double longitude)
    {
      return this <= longitude;
    }


    /// <summary>
    /// Indicates if this instance is smaller (less) than or equal to the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>
    ///   <c>true</c> if this instance is smaller than or equal to <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsSmallerOrEqualTo(Double longitude, AngularUnit unit)
    {
      return IsSmallerOrEqualTo(new Longitude(longitude, unit));
    }


    /// <summary>
    /// Indicates if this instance is smaller (less) than the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is smaller than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsSmallerThan(Longitude longitude)
    {
      return this < longitude;
    }


    /// <summary>
    /// Indicates if this instance is smaller (less) than the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <returns>
    ///   <c>true</c> if this instance is smaller than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsSmallerThan(Double longitude)
    {
      return this < longitude;
    }


    /// <summary>
    /// Indicates if this instance is smaller (less) than the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude value to test.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>
    ///   <c>true</c> if this instance is smaller than <paramref name="longitude"/>; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsSmallerThan(Double longitude, AngularUnit unit)
    {
      return IsSmallerThan(new Longitude(longitude, unit));
    }


    /// <summary>
    /// Determines whether the location is west of the specified longitude.
    /// </summary>
    /// <param name="longitude">The longitude.</param>
    /// <returns><c>true</c> </returns>
    public Boolean IsWestOf(Longitude longitude)
    {
      // Plain value comparison, so -179° counts as west of 179°, even though the shorter way round
      // puts it 2° east.
      return IsSmallerThan(longitude);
    }


    /// <summary>
    /// Multiplies this instance to the value specified with the another longitude.
    /// </summary>
    /// <param name="value">The value to multiply with.</param>
    /// <returns>A new instance with the value multiplied by <paramref name="value"/>.</returns>
    public Longitude Multiply(Double value)
    {
      return this * value;
    }


    /// <summary>
    /// <see cref="Longitude.Subtract(Double)"/>
    /// </summary>
    /// <param name="longitude">The longitude to subtract.</param>
    /// <returns>A new instance with the difference expressed in radians.</returns>
    public Longitude Subtract(Longitude longitude)
    {
      return this - longitude;
    }


    /// <summary>
    /// <see cref="Longitude.Subtract(System.Double,Alrinor.Sprout.Math.Units.AngularUnit)"/>
    /// </summary>
    /// <param name="longitude">The longitude value to subtract.</param>
    /// <returns>The difference between the instance value and the value of <paramref name="longitude"/></returns>
    public Longitude Subtract(Double longitude)
    {
      return this - longitude;
    }


    /// <summary>
    /// <see cref="Longitude.Subtract(System.Double,Alrinor.Sprout.Math.Units.AngularUnit)"/>
    /// </summary>
    /// <param name="longitude">The longitude value to subtract.</param>
    /// <param name="unit">The angular unit.</param>
    /// <returns>The difference between the instance value and the value of <paramref name="longitude"/></returns>
    public Longitude Subtract(Double longitude, AngularUnit unit)
    {
      return Subtract(new Longitude(longitude, unit));
    }


    ///<summary>
    /// Converts the longitude to the other hemisphers specified.
    ///</summary>
    ///<param name="hemisphere">The hemisphere to convert to.</param>
    ///<returns>A new <see cref="Longitude"/> instance contaitning the converted hemisphere.</returns>
    public Longitude ToHemisphere(Hemisphere hemisphere)
    {
      return new Longitude(ToHemisphere(Value, hemisphere));
    }


    /// <summary>
    /// Returns the string representation for the current instance.
    /// </summary>
    /// <returns>The string representation.</returns>
    public override String ToString()
    {
      // Only this overload reads Unit; every other overload takes the unit as an argument.
      return ToString(Unit);
    }


    /// <summary>
    /// Returns the sting representation for the current instance.
    /// </summary>
    /// <param name="unit">The angular unit used for string conversion.</param>
    public String ToString(AngularUnit unit)
    {
      // Default output uses four decimals and shows both the abbreviation and the hemisphere.
      return ToString(unit, 4);
    }


    /// <summary>
    /// Returns the sting representation for the current instance.
    /// </summary>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <returns>The string representation for the current instance.</returns>
    public String ToString(AngularUnit unit, Int32 precision)
    {
      return ToString(unit, precision, true);
    }


    /// <summary>
    /// Returns the sting representation for the current instance.
    /// </summary>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <param name="showAbbreviation">If <c>true</c> the string will contain the abbreviations too.</param>
    /// <returns>The string representation for the current instance.</returns>
    public String ToString(AngularUnit unit, Int32 precision, Boolean showAbbreviation)
    {
      return ToString(unit, precision, showAbbreviation, true);
    }


    /// <summary>
    /// Returns the sting representation for the current instance.
    /// </summary>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <param name="showAbbreviation">If <c>true</c> the string will contain the abbreviations too.</param>
    /// <param name="showHemisphere">If the property is <c>true</c> the string will contain the hemisphere into.</param>
    /// <returns>The string representation for the current instance.</returns>
    /// <remarks>The string representation is converted using the <see cref="Unit"/> property.</remarks>
    public String ToString(AngularUnit unit, Int32 precision, Boolean showAbbreviation, Boolean showHemisphere)
    {
      return ToString(unit, precision, showAbbreviation, showHemisphere, MathNumberFormat.Default);
    }


    /// <summary>
    /// Returns the string representation for the current instance.
    /// </summary>
    /// <param name="unit">The angular unit used for string conversion.</param>
    /// <param name="precision">The decimal precision used for number formating.</param>
    /// <param name="showAbbreviation">If <c>true</c> the string will contain the abbreviations too.</param>
    /// <param name="showHemisphere">If the property is <c>true</c> the string will contain the hemisphere als sgn chartr.</param>
    /// <returns>The string representation for the value specified.</returns>
    /// <param name="numberFormat"><see cref="Alrinor.Sprout.Math.MathNumberFormat"/></param>
    /// <remarks>The string is converted using the <see cref="Unit"/> unit.</remarks>
    public String ToString(AngularUnit unit, Int32 precision, Boolean showAbbreviation, Boolean showHemisphere, MathNumberFormat numberFormat)
    {
      Double val;
      String abbreviation = null;

      switch (unit)
      {
        case AngularUnit.Radians:
          val = Value;
          if (showAbbreviation)
            abbreviation = AbbreviationAngularUnitRadian;
          break;
        case AngularUnit.Grads:
          val = Grads;
          if (showAbbreviation)
            abbreviation = AbbreviationAngularUnitGon;
          break;
        case AngularUnit.Degree:
        case AngularUnit.DecimalDegrees:
          val = DecimalDegrees;
          if (showAbbreviation)
            abbreviation = Properties.Resources.Abbreviation_AngularUnit_Degree;
          break;
        case AngularUnit.DecimalDMS:
          Int32 dd, mm;
          Double ss;

          // Splits the absolute value, so the hemisphere suffix is the only thing that carries the
          // sign. precision is used in the split as well as in formatting the seconds.
          Conversion.DegToDms(Math.Abs(DecimalDegrees), precision, out dd, out mm, out ss);
          // The seconds abbreviation already ends with a space, so the hemisphere is appended
          // without one. The plain branch below uses the leading-space form instead.
          if (showAbbreviation)
            return FastConvert.ToString(dd, 0, numberFormat) + AbbreviationAngularUnitDMSDegree
                + FastConvert.ToString(mm, 2, numberFormat) + AbbreviationAngularUnitDMSMinutes
                + FastConvert.ToString(ss, 2, precision, numberFormat) + AbbreviationAngularUnitDMSSeconds
                  + (showHemisphere ? Abbreviation.Get(this.Hemisphere) : String.Empty);

          return FastConvert.ToString(dd, 0, numberFormat) + " " + FastConvert.ToString(mm, 2, numberFormat) + " "
              + FastConvert.ToString(ss, 2, precision, numberFormat)
                + (showHemisphere ? Abbreviation.GetWithLeadingSpace(this.Hemisphere) : String.Empty);
        default:
          // An unhandled unit, including Undefined, prints as radians instead of throwing, unlike
          // ConvertTo.
          val = Value;
          if (showAbbreviation)
            abbreviation = AbbreviationAngularUnitRadian;
          break;
      }

      // The magnitude is printed without a sign, and west or east shows only through the
      // hemisphere text. With showHemisphere false, 10° and -10° print alike.
      if (!showAbbreviation)
        return FastConvert.ToString(Math.Abs(val), 0, precision, numberFormat) + (showHemisphere ? Abbreviation.GetWithLeadingSpace(this.Hemisphere) : String.Empty);

      return FastConvert.ToString(Math.Abs(val), 0, precision, numberFormat) + abbreviation + (showHemisphere ? Abbreviation.GetWithLeadingSpace(this.Hemisphere) : String.Empty);
    }
    #endregion Longitude, IComparable<Longitude> Member Support


    #region Private Methods

    /// <summary>
    /// Wraps item into the closed range from start to end by whole turns of (end - start). Values
    /// already inside are left as they are, including values exactly on either bound. C# % keeps
    /// the sign of the dividend, so each branch measures from the bound it wraps towards. Example
    /// in radians: 4 is above π, and (4 + π) % 2π = 0.858, plus -π gives -2.283. For -4, (-4 - π) %
    /// 2π = -0.858, plus π gives 2.283. An odd multiple lands on a bound, so 3π becomes -π and -3π
    /// becomes π. NaN fails both tests and passes through unchanged.
    /// </summary>
    private static void Ensure(ref Double item, Double start, Double end)
    {
      if (item > end)
      {
        // Above end the remainder is non-negative, so the result lies in [start, end).
        item = ((item - start) % (end - start)) + start;
        return;
      }

      if (item < start)
      {
        // Below start the remainder is non-positive, so the result lies in (start, end].
        item = ((item - end) % (end - start)) + end;
      }
    }


    /// <summary>
    /// Every conversion into radians passes through here. Any unit outside the four handled ones,
    /// including Undefined, throws ArgumentException.
    /// </summary>
    private static void Normalize(ref Double value, AngularUnit unit)
    {
      switch (unit)
      {
        case AngularUnit.Radians:
          Ensure(ref value, -Math.PI, Math.PI);
          break;
        case AngularUnit.Grads:
          Ensure(ref value, -200.0, 200.0);
          break;
        case AngularUnit.Degree:
        case AngularUnit.DecimalDegrees:
          Ensure(ref value, -180.0, 180.0);
          break;
        case AngularUnit.DecimalDMS:
          // A dd.mmss number does not grow evenly with the angle. It is therefore taken to
          // degrees, wrapped there, and taken back to dd.mmss.
          value = Conversion.DecimalDmsToDeg(value);
          Ensure(ref value, -180.0, 180.0);
          value = Conversion.DegToDms(value);
          break;
        default:
          throw new ArgumentException("Angular unit not specified", "unit");
      }
    }


    /// <summary>
    /// Forces the sign whatever the sign of the input: East gives |value| and West gives -|value|.
    /// Zero stays zero, so a West zero reads back as East. Any other enum value throws
    /// ArgumentException.
    /// </summary>
    private static Double ToHemisphere(Double value, Hemisphere hemisphere)
    {
      switch (hemisphere)
      {
        case Hemisphere.East:
          return value >= 0 ? value : -value;
        case Hemisphere.West:
          return value <= 0 ? value : -value;
        default:
          throw new ArgumentException("Invalid Hemisphere", "hemisphere");
      }
    }


    private Double ToDecimalDdMmSs()
    {
      return Conversion.RadToDecimalDMS(Value);
    }


    /// <summary>
    /// Converts this instance to decimal degrees and returns the converted value.
    /// </summary>
    private Double ToDecimalDegrees()
    {
      return Value * (180.0 / Math.PI);
    }


    /// <summary>
    /// Converts this instance to grads and returns the converted value.
    /// </summary>
    private Double ToGrads()
    {
      return Value * (200.0 / Math.PI);
    }


    /// <summary>
    /// Unit records the unit the number was supplied in, while longitudeValue always holds radians.
    /// Every setter except Hemisphere goes through here. Setting DecimalDegrees, DecimalDms or
    /// Grads therefore also changes Unit, and with it how a later Value assignment and the
    /// parameterless ToString behave.
    /// </summary>
    private void ToRadians(Double value, AngularUnit unit)
    {
      Unit = unit;
      longitudeValue = ToValue(value, unit);
    }
    #endregion Private Methods
  }
}
