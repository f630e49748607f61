#region Using directives

using System;
using Alrinor.Sprout.Math.Properties;

#endregion

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// A volume is the quantity of three-dimensional space enclosed by some closed boundary, for example, the space that a substance (solid, 
    /// liquid, gas, or plasma) or shape occupies or contains. 
    /// </summary>
    /// <remarks>Generic volume is derived from a linear distance unit of measure.</remarks>
    public sealed class Volume : IEquatable<Volume>, IComparable<Volume>
    {
        #region Fields

        /// <summary>
        /// Holds the volume in cubic meters at all times. Unit only records how a value was
        /// supplied and how the parameterless ToString shows it; every conversion starts from this
        /// field.
        /// </summary>
        private double volumeValue;

        #endregion

        #region Lifecycle

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Volume()
        {
            // Same ordering as the one-argument constructor. Zero is zero in every unit.
            Unit = VolumeUnit.CubicMeter;
            this.Value = 0.0;
        }
        /// <summary>
        /// Constructs a new volume object. The input parameter <paramref name="value"/> must be compatible with the current <see cref="Unit"/>.
        /// </summary>
        /// <param name="value">The volume.</param>
        public Volume(Double value)
        {
            // Unit must be assigned before Value, because the Value setter converts from the
            // current Unit. This order makes the argument read as cubic meters.
            Unit = VolumeUnit.CubicMeter;
            this.Value = value;
        }
        /// <summary>
        /// Constructs a new volume object.
        /// </summary>
        /// <param name="value">The volume.</param>
        /// <param name="unit">The volume unit of measure.</param>
        public Volume(Double value, VolumeUnit unit)
        {
            // Stores the value converted to cubic meters and keeps unit for display. An Undefined
            // or unlisted unit throws ArgumentException, except that a NaN or infinite value
            // short-circuits to NaN before the unit is checked.
            this.ToCubicMeters(value, unit);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the volume expressed in acre feet.
        /// </summary>
        public Double AcreFeet
        {
            get { return ToAcreFeet(); }
            // Setting any unit-named property also switches Unit to that unit. After this setter,
            // writes through Value are read in acre feet and the parameterless ToString shows acre
            // feet.
            set { ToCubicMeters(value, VolumeUnit.AcreFeet); }
        }

        /// <summary>
        /// Returns the volume expressed in cubic feet.
        /// </summary>
        public Double CubicFeet
        {
            get { return ToCubicFeet(); }
            // As with AcreFeet, this setter also changes Unit to CubicFeet.
            set { ToCubicMeters(value, VolumeUnit.CubicFeet); }
        }

        /// <summary>
        /// Returns the volume expressed in cubic inch.
        /// </summary>
        public Double CubicInch
        {
            get { return ToCubicInch(); }
            set { ToCubicMeters(value, VolumeUnit.CubicInch); }
        }

        /// <summary>
        /// Returns the volume expressed in cubic US survey feet.
        /// </summary>
        public Double CubicUsSurveyFeet
        {
            get { return ToCubicUsSurveyFeet(); }
            set { ToCubicMeters(value, VolumeUnit.CubicUsSurveyFeet); }
        }

        /// <summary>
        /// Returns the volume expressed in cubic yard.
        /// </summary>
        public Double CubicYard
        {
            get { return ToCubicYard(); }
            set { ToCubicMeters(value, VolumeUnit.CubicYard); }
        }

        /// <summary>
        /// Returns the volume expressed in hectare meter.
        /// </summary>
        public Double HectareMeter
        {
            get { return ToHectareMeter(); }
            set { ToCubicMeters(value, VolumeUnit.HectareMeter); }
        }

        /// <summary>
        /// Returns the volume expressed in imperial gallon.
        /// </summary>
        public Double ImperialGallon
        {
            get { return ToImperialGallon(); }
            set { ToCubicMeters(value, VolumeUnit.ImperialGallon); }
        }

        /// <summary>
        /// Returns the volume expressed in liter.
        /// </summary>
        public Double Liter
        {
            get { return ToLiter(); }
            set { ToCubicMeters(value, VolumeUnit.Liter); }
        }

        /// <summary>
        /// Gets or sets the unit of the volume representation.
        /// </summary>
        /// <value>The volume unit.</value>
        public VolumeUnit Unit { get; set; }

        /// <summary>
        /// Returns the volume expressed in US gallon.
        /// </summary>
        public Double UsGallon
        {
            get { return ToUsGallon(); }
            set { ToCubicMeters(value, VolumeUnit.UsGallon); }
        }

        /// <summary>
        /// Returns the volume expressed in cubic meters.
        /// </summary>
        public Double Value
        {
            get { return this.volumeValue; }
            // The setter reads its input in the current Unit, while the getter always returns
            // cubic meters. With Unit set to Liter, assigning 500 stores 0.5, and reading Value
            // back then gives 0.5, not 500. The two sides agree only while Unit is CubicMeter.
            set { this.ToCubicMeters(value, this.Unit); }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Addition operator.
        /// Add the <see cref="Volume.Value">Value</see> of the two objects.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns>The <see cref="Volume.Value">Value</see>of the sum of the two object.</returns>
        public static Volume operator +(Volume first, Volume second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The sum is built in cubic meters with the one-argument constructor. The result's
            // Unit is CubicMeter whatever units the operands carried.
            return new Volume(first.Value + second.Value);
        }

        /// <summary>
        /// Addition operator.
        /// Adds <paramref name="value"/> to the first object <see cref="Volume.Value">Value</see>.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">The value to be added.</param>
        /// <returns>The sum between the current <see cref="Volume.Value">Value</see> and <paramref name="value"/>.</returns>
        public static Volume operator +(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // value is taken as cubic meters, not in first.Unit. Example: a volume set as 3 liters
            // plus 1 gives 1.003 m³.
            return new Volume(first.Value + value);
        }

        /// <summary>
        /// Divide operator.
        /// </summary>
        /// <param name="first">Numerator.</param>
        /// <param name="second">Denominator.</param>
        /// <returns>The <b>Double</b>result of the operation on the objects <see cref="Volume.Value">Value</see>.
        /// </returns>
        public static Double operator /(Volume first, Volume second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Plain double division. A zero denominator yields Infinity, or NaN for 0 / 0, and no
            // exception is thrown.
            return (first.Value) / (second.Value);
        }

        /// <summary>
        /// Divide operator.
        /// </summary>
        /// <param name="first">Divided.</param>
        /// <param name="value">Divider.</param>
        /// <returns>The <see cref="Volume"/>result of the operation on the objects <see cref="Volume.Value">Value</see>.
        /// </returns>
        public static Volume operator /(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // A zero divisor gives an infinite quotient, and the constructor turns infinity into
            // NaN. So 5 m³ / 0.0 holds NaN rather than Infinity, and 0 / 0.0 is NaN as well.
            return new Volume(first.Value / value);
        }

        /// <summary>
        /// Divide operator.
        /// </summary>
        /// <param name="first">Numerator.</param>
        /// <param name="value">Denominator.</param>
        /// <returns>The <see cref="Volume"/>result of the operation on the objects <see cref="Volume.Value">Value</see>.
        /// </returns>
        public static Area operator /(Volume first, Distance value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return new Area(first.Value / value.Value);
        }

        /// <summary>
        /// Divide operator.
        /// </summary>
        /// <param name="first">Numerator.</param>
        /// <param name="value">Denominator.</param>
        /// <returns>The <see cref="Volume"/> result of the operation on the objects <see cref="Volume.Value">Value</see>.
        /// </returns>
        public static Distance operator /(Volume first, Area value)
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
        /// Equality operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns><b>true</b> if the objects are equal, <b>false</b> otherwise.</returns>
        public static bool operator ==(Volume first, Volume second)
        {
            // ReferenceEquals is used instead of == because == on two Volume references would call
            // this operator again and recurse.
            if (Object.ReferenceEquals(first, (object)null) && Object.ReferenceEquals(second, (object)null))
            {
                return true;
            }

            if (Object.ReferenceEquals(first, (object)null) || Object.ReferenceEquals(second, (object)null))
            {
                return false;
            }

            // Equality is tolerant through MathPrecision.AlmostEqual, but <, >, <= and >= compare
            // Value exactly. Two volumes can therefore be == and also < at the same time.
            return first.Equals(second);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns><b>true</b> if the objects are equal, <b>false</b> otherwise.</returns>
        public static bool operator ==(Volume first, Double value)
        {
            // A null volume never equals a number.
            if (Object.ReferenceEquals(first, (object)null))
            {
                return false;
            }

            // Compares in cubic meters with the same tolerance as Equals. The double is not read
            // in first.Unit.
            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Greater than operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/>  <b>first</b> is greater than <b>second</b> object, <b>false</b> otherwise.</returns>
        public static bool operator >(Volume first, Volume second)
        {
            // first == null resolves to the Volume-Volume equality operator, which only checks
            // references. It does not recurse, and a null operand throws here instead of being
            // compared.
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Exact comparison in cubic meters. Any comparison involving NaN is false.
            return first.Value > second.Value;
        }

        /// <summary>
        /// Greater than operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is greater than <b>value</b>, <b>false</b> otherwise.</returns>
        public static bool operator >(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value > value;
        }

        /// <summary>
        /// Greater than or equal to operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is greater than or equal to <b>second</b> object, <b>false</b> otherwise.</returns>
        public static bool operator >=(Volume first, Volume second)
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
        /// Greater than or equal to operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is greater than or equal to <b>value</b>, <b>false</b> otherwise.</returns>
        public static bool operator >=(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value >= value;
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns><b>false</b> if the objects are equal, <b>true</b> otherwise.</returns>
        public static bool operator !=(Volume first, Volume second)
        {
            // Defined through == so that null handling stays identical: two nulls are equal, and
            // one null is not.
            return !(first == second);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns><b>false</b> if the objects are equal, <b>true</b> otherwise.</returns>
        public static bool operator !=(Volume first, Double value)
        {
            if (Object.ReferenceEquals(first, (object)null))
            {
                // Mirrors == returning false for a null volume, so == and != always give opposite
                // answers.
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Less than operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is less than <b>second</b>, <b>false</b> otherwise.</returns>
        public static bool operator <(Volume first, Volume second)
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
        /// Less than operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is less than <b>value</b>, <b>false</b> otherwise.</returns>
        public static bool operator <(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value < value;
        }

        /// <summary>
        /// Less than or equal to operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is less than or equal to <b>second</b>, <b>false</b> otherwise.</returns>
        public static bool operator <=(Volume first, Volume second)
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
        /// Less than or equal to operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns><b>true</b> if the <see cref="Volume"/> <b>first</b> is less than or equal to <b>value</b>, <b>false</b> otherwise.</returns>
        public static bool operator <=(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return first.Value <= value;
        }

        /// <summary>
        /// Multiplication operator.
        /// Uses the <see cref="Volume.Value">Value</see> of the object.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">Second operand.</param>
        /// <returns>The result of the multiplication of the <see cref="Volume"/> <b>first</b> object with double <b>value</b>.</returns>
        public static Volume operator *(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return new Volume(first.Value * value);
        }

        /// <summary>
        /// Subtraction operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="second">The value to be subtracted.</param>
        /// <returns>Result of the subtraction of the objects <see cref="Volume.Value">Value</see>.
        /// <returns>A value equal to <see cref="Double.NaN">NaN</see> if the resulting <see cref="Volume"/> is a negative value.</returns>
        public static Volume operator -(Volume first, Volume second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // A result that would be negative becomes NaN instead. Example: 5 − 7 gives NaN, and 5
            // − 5 gives 0. A NaN operand also yields NaN, because the comparison is then false and
            // the difference is NaN.
            return (first < second) ? new Volume(Double.NaN) : new Volume(first.Value - second.Value);
        }

        /// <summary>
        /// Subtraction operator.
        /// </summary>
        /// <param name="first">First operand.</param>
        /// <param name="value">The value to be subtracted.</param>
        /// <returns><returns>A value equal to <see cref="Double.NaN">NaN</see> if the resulting <see cref="Volume"/> is a negative value.</returns>.
        /// <returns>A value equal to <see cref="Double.NaN">NaN</see> if the resulting <see cref="Volume"/> is a negative value.</returns>
        public static Volume operator -(Volume first, Double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // Same rule, with value read as cubic meters: 2 m³ − 3 gives NaN.
            return (first < value) ? new Volume(Double.NaN) : new Volume(first.Value - value);
        }

        #endregion

        #region Class overridden

        /// <summary>
        /// Returns the string representation for the current instance using the specified unit.
        /// </summary>
        /// <returns>The string representation of current instance in specific unit.</returns>
        public override string ToString()
        {
            // Shows the value in the stored Unit with precision 2 and its abbreviation.
            return this.ToString(this.Unit);
        }

        #endregion

        #region Static functions

        /// <summary>
        /// Returns the classification of the unit.
        /// </summary>
        /// <param name="unit"><see cref="VolumeUnit"/> unit category.</param>
        /// <returns>The unit class, either <see cref="UnitKind.Metric"/>, <see cref="UnitKind.Imperial"/> or
        /// <see cref="UnitKind.Undefined"/>.</returns>
        public static UnitKind GetUnitKind(VolumeUnit unit)
        {
            // Undefined maps to UnitKind.Undefined. Any value outside the listed members throws
            // ArgumentOutOfRangeException instead of returning Undefined.
            switch (unit)
            {
                case VolumeUnit.Undefined:
                    return UnitKind.Undefined;

                case VolumeUnit.CubicMeter:
                case VolumeUnit.HectareMeter:
                case VolumeUnit.Liter:
                    return UnitKind.Metric;

                case VolumeUnit.CubicInch:
                case VolumeUnit.CubicYard:
                case VolumeUnit.CubicFeet:
                case VolumeUnit.AcreFeet:
                case VolumeUnit.UsGallon:
                case VolumeUnit.ImperialGallon:
                // Cubic US survey feet are counted in the imperial group.
                case VolumeUnit.CubicUsSurveyFeet:
                    return UnitKind.Imperial;
                default:
                    throw new ArgumentOutOfRangeException("unit");
            }
        }

        /// <summary>
        /// Returns the string representation for the specified value and unit.
        /// </summary>
        /// <param name="value">Value must be a valid <see cref="Double"/>.</param>
        /// <param name="unit">Value unit qualifier.</param>
        /// <param name="precision">Must be a valid <see cref="Int32"/> and is used as precision.</param>
        /// <returns>String with the value of the <see cref="Volume"/> expressed in the requested units.</returns>
        public static string ToString(Double value, VolumeUnit unit, Int32 precision)
        {
            // value is taken as cubic meters and then shown in unit. Example: value 1 with Liter
            // shows the number 1000.
            return (new Volume(value)).ToString(unit, precision);
        }

        /// <summary>
        /// Returns the string representation for the specified value and unit.
        /// </summary>
        /// <param name="value">Value must be a valid <see cref="Double"/>.</param>
        /// <param name="unit">Value unit qualifier.</param>
        /// <param name="precision">Must be a valid <see cref="Int32"/> and is used as precision.</param>
        /// <param name="showAbbreviation">If <b>true</b> it returns the abbreviation of the unit.</param>
        /// <returns>String with the value of the <see cref="Volume"/> expressed in the requested units.</returns>
        public static string ToString(Double value, VolumeUnit unit, Int32 precision, Boolean showAbbreviation)
        {
            return (new Volume(value)).ToString(unit, precision, showAbbreviation);
        }

        /// <summary>
        /// Returns the string representation for the specified value and unit.
        /// </summary>
        /// <param name="value">Value must be a valid <see cref="Double"/>.</param>
        /// <param name="unit">Value unit qualifier.</param>
        /// <param name="precision">Must be a valid <see cref="Int32"/> and is used as precision.</param>
        /// <param name="showAbbreviation">If <b>true</b> it returns the abbreviation of the unit.</param>
        /// <param name="numberFormat">The format to be used in formatting the value.</param>
        /// <returns>String with the value of the <see cref="Volume"/> expressed in the requested units.</returns>
        public static string ToString(Double value, VolumeUnit unit, Int32 precision, Boolean showAbbreviation, MathNumberFormat numberFormat)
        {
            return (new Volume(value)).ToString(unit, precision, showAbbreviation, numberFormat);
        }

        /// <summary>
        /// Returns the value expressed in the specified unit of measure.
        /// </summary>
        /// <param name="value">Value expressed in <see cref="VolumeUnit.CubicMeter"/> units.</param>
        /// <param name="unit">Destination unit of measure.</param>
        /// <returns>The corresponding value expressed in the specified unit of measure.</returns>
        public static Double ToUnit(Double value, VolumeUnit unit)
        {
            // NaN and both infinities map to NaN before the unit is looked at, so an Undefined
            // unit with such a value returns NaN rather than throwing. The check covers input
            // only: 1e305 m³ in cubic inches is about 6.1e309, above Double.MaxValue, and comes
            // back as Infinity.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                return Double.NaN;
            }

            switch (unit)
            {
                // Each factor here is the reciprocal of the matching factor in ToValue, so
                // converting in and back out returns the input up to rounding. Example:
                // 1233.4818375475 × 0.00081071319378991 ≈ 1.
                case VolumeUnit.AcreFeet:
                    return value * 0.00081071319378991;

                case VolumeUnit.CubicFeet:
                    return value * 35.314666721489;

                case VolumeUnit.CubicInch:
                    return value * 61023.744094732;

                case VolumeUnit.CubicMeter:
                    return value;

                case VolumeUnit.CubicYard:
                    return value * 1.30795061931440;

                case VolumeUnit.HectareMeter:
                    return value * 0.0001;

                case VolumeUnit.ImperialGallon:
                    return value * 219.96924829909;

                case VolumeUnit.Liter:
                    return value * 1000;

                case VolumeUnit.UsGallon:
                    return value * 264.17205235815;

                case VolumeUnit.CubicUsSurveyFeet:
                    return value * 35.31445483391203;

                default:
                    throw new ArgumentException("Volume unit not specified", "unit");
            }
        }

        /// <summary>
        /// Returns the value expressed in the specified unit of measure.
        /// </summary>
        /// <param name="value">Value expressed in <see cref="VolumeUnit.CubicMeter"/> units.</param>
        /// <param name="unit">Destination unit of measure.</param>
        /// <returns>The corresponding value expressed in the specified unit of measure.</returns>
        /// <exception cref="ArgumentException">If the value is not <see cref="Double.NaN">NaN</see> and the unit
        /// is <see cref="VolumeUnit.Undefined">Undefined</see>.</exception>
        public static Double ToValue(Double value, VolumeUnit unit)
        {
            // Same NaN and infinity rule as ToUnit. The constructors and property setters all pass
            // through here, so an infinite input is stored as NaN. A finite input can still
            // overflow, for example 1e306 acre feet gives Infinity.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                return Double.NaN;
            }

            switch (unit)
            {
                // Each factor is the number of cubic meters in one of the unit. Example: 3 cubic
                // yards = 3 × 0.764554857984 = 2.293664573952 m³.
                case VolumeUnit.CubicMeter:
                    return value;

                case VolumeUnit.HectareMeter:
                    return value * 10000;

                case VolumeUnit.Liter:
                    return value * 0.001;

                case VolumeUnit.CubicInch:
                    return value * 0.000016387064;

                case VolumeUnit.CubicFeet:
                    return value * 0.028316846592;

                case VolumeUnit.CubicYard:
                    return value * 0.764554857984;

                case VolumeUnit.AcreFeet:
                    return value * 1233.4818375475;

                case VolumeUnit.UsGallon:
                    return value * 0.003785411784;

                case VolumeUnit.ImperialGallon:
                    return value * 0.00454609;

                case VolumeUnit.CubicUsSurveyFeet:
                    return value * 0.0283170164937591520;

                default:
                    throw new ArgumentException("Volume unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts a unit abbreviation into the corresponding <see cref="VolumeUnit"/>.
        /// </summary>
        /// <param name="str">A unit abbreviation.</param>
        /// <returns>The corresponding unit.</returns>
        /// <exception cref="ArgumentException">The abbreviation is unknown.</exception>
        public static VolumeUnit UnitFromString(String str)
        {
            // Null or empty returns Undefined rather than throwing. A whitespace-only string trims
            // to empty, matches no case and throws.
            if (String.IsNullOrEmpty(str))
            {
                return VolumeUnit.Undefined;
            }

            // The text is trimmed and upper-cased with the invariant culture, so matching ignores
            // case and does not depend on the current culture.
            switch (str.Trim().ToUpperInvariant())
            {
                // Spaced and underscored forms are accepted only for the two gallon units. All
                // other names must be written as one word.
                case "US_GALLON" :
                case "US GALLON" :
                case "USGALLON" :
                    return VolumeUnit.UsGallon;
                case "IMP_GALLON" :
                case "IMP GALLON" :
                case "IMPGALLON" :
                    return VolumeUnit.ImperialGallon;
                case "CUBICINCH" :
                    return VolumeUnit.CubicInch;
                case "CUBICYARD" :
                    return VolumeUnit.CubicYard;
                case "CUBICFEET" :
                case "CUBICFOOT" :
                    return VolumeUnit.CubicFeet;
                // The short forms without CUBIC still map to the cubic US survey unit.
                case "USFEET" :
                case "USFOOT" :
                case "USSURVEYFEET" :
                case "USSURVEYFOOT" :
                    return VolumeUnit.CubicUsSurveyFeet;
                case "ACREFEET" :
                case "ACREFOOT" :
                    return VolumeUnit.AcreFeet;
                case "CUBICMETER" :
                case "CUBICMETRE" :
                    return VolumeUnit.CubicMeter;
                // Only the spelling LITER is recognised for liters, while the meter-based units
                // also accept METRE.
                case "LITER" :
                    return VolumeUnit.Liter;
                case "HECTAREMETER" :
                case "HECTAREMETRE" :
                    return VolumeUnit.HectareMeter;
                default:
                    // Any other text throws ArgumentException naming the parameter str.
                    throw new ArgumentException("Volume unit not known", "str");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to add two <see cref="Volume"/> objects and get the result.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>Result of the addition.</returns>
        public Volume Add(Volume value)
        {
            // The result is a new Volume in CubicMeter, and this instance is left unchanged. A
            // null argument throws ArgumentNullException from the operator.
            return this + value;
        }

        /// <summary>
        /// Method to add a double to the current <see cref="Volume.Value">Value</see>.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>If the input parameter <paramref name="value"/> is valid then the result is a <see cref="Volume"/>
        /// object with the <see cref="Volume.Value">Value</see> equal to the previous <see cref="Volume.Value">Value</see> plus <paramref name="value"/>.
        /// Otherwise the <see cref="Volume.volumeValue">Value</see> is equal to <see cref="Double.NaN">NaN</see>.</returns>
        public Volume Add(Double value)
        {
            return this + value;
        }

        /// <summary>
        /// Method to add a double with units to the current <see cref="Volume.Value">Value</see>.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="unit">Units.</param>
        /// <returns>Will return a new <see cref="Volume"/> whose <see cref="Volume.Value">Value</see> is the sum of the
        /// current <see cref="Volume.Value">Value</see> and the <paramref name="value"/> expressed in <paramref name="unit"/>.</returns>
        public Volume Add(Double value, VolumeUnit unit)
        {
            // value is converted from unit to cubic meters first, so mixed units add correctly.
            // Example: 1 m³ plus 500 with Liter gives 1.5 m³.
            return this.Add(new Volume(value, unit));
        }

        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>An <see cref="Integer"/> value that indicates the relative order of the objects being compared.</returns>
        public Int32 CompareTo(Volume other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Double.CompareTo orders NaN below every number and equal to another NaN. The
            // relational operators differ here, because with NaN they all return false.
            return this.Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Compares the current <see cref="Volume.Value">Value</see> with another object of the same type.
        /// </summary>
        /// <param name="item">An object to compare with this object.</param>
        /// <returns>An <see cref="Integer"/> value that indicates the relative order of the objects being compared.</returns>
        public Int32 CompareTo(Double item)
        {
            return this.Value.CompareTo(item);
        }

        /// <summary>
        /// Compares the <see cref="Volume.Value">Value</see> with another object of the same type.
        /// </summary>
        /// <param name="item">Value to be compared.</param>
        /// <param name="unit">Units of the value.</param>
        /// <returns>An <see cref="Integer"/> value that indicates the relative order of the objects being compared.</returns>
        public Int32 CompareTo(Double item, VolumeUnit unit)
        {
            // The item is converted from unit to cubic meters before comparing, so the unit of
            // this instance does not matter.
            return this.CompareTo(new Volume(item, unit));
        }

        /// <summary>
        /// Compares the current <see cref="Volume.Value">Value</see> with another object of the same type.
        /// </summary>
        /// <param name="value">An object to compare with this object.</param>
        /// <returns>An <see cref="Integer"/> value that indicates the relative order of the objects being compared.</returns>
        public Int32 CompareTo(Object value)
        {
            // A null argument reaches CompareTo(Volume) and throws ArgumentNullException. An
            // object of another type fails the cast with InvalidCastException.
            return this.CompareTo((Volume)value);
        }

        /// <summary>
        /// Method to convert the <see cref="Volume.Value">Value</see> to another unit.
        /// </summary>
        /// <param name="unit">Destination <see cref="VolumeUnit"/>.</param>
        /// <returns>A <b>Double</b> representing current <see cref="Volume"/> expressed in <paramref name="unit"/>.</returns>
        public Double ConvertTo(VolumeUnit unit)
        {
            // An Undefined or unlisted unit throws ArgumentException here. ToString falls back to
            // cubic meters for the same input instead.
            switch (unit)
            {
                case VolumeUnit.AcreFeet:
                    return this.AcreFeet;

                case VolumeUnit.CubicFeet:
                    return this.CubicFeet;

                case VolumeUnit.CubicInch:
                    return this.CubicInch;

                case VolumeUnit.CubicMeter:
                    return this.Value;

                case VolumeUnit.CubicYard:
                    return this.CubicYard;

                case VolumeUnit.HectareMeter:
                    return this.HectareMeter;

                case VolumeUnit.ImperialGallon:
                    return this.ImperialGallon;

                case VolumeUnit.Liter:
                    return this.Liter;

                case VolumeUnit.UsGallon:
                    return this.UsGallon;

                case VolumeUnit.CubicUsSurveyFeet:
                    return this.CubicUsSurveyFeet;

                default:
                    throw new ArgumentException("Volume unit not specified", "unit");
            }
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/> object by a double.
        /// </summary>
        /// <param name="value">Divider.</param>
        /// <returns>If the input <paramref name="value"/> is valid then the result is the <see cref="Volume.Value">Value</see>
        /// of the current <see cref="Volume"/> divided by <paramref name="value"/>.Otherwise the property <see cref="Volume.Value"/>
        /// is equal to <see cref="Double.NaN">NaN</see>.</returns>
        public Volume Divide(Double value)
        {
            // Division by zero yields NaN through the constructor, just as with the operator.
            return this / value;
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/>
        /// object with that of another <see cref="Volume"/>.
        /// </summary>
        /// <param name="value">Denominator.</param>
        /// <returns>Result of operation.</returns>
        /// <exception cref="ArgumentNullException">If input <paramref name="value"/> is null.</exception>
        public Double Divide(Volume value)
        {
            // Null is rejected here under this method's parameter name, before the operator could
            // reject it under its own.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return this / value;
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/>
        /// object with the <see cref="Area.Value">Value</see> of another <see cref="Area"/>.
        /// </summary>
        /// <param name="value">Denominator.</param>
        /// <returns>Result of operation.</returns>
        /// <exception cref="ArgumentNullException">If input <paramref name="value"/> is null.</exception>
        public Distance Divide(Area value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return new Distance(this.Value / value.Value);
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/>
        /// object with the <see cref="Distance.Value">Value</see> of another <see cref="Distance"/>.
        /// </summary>
        /// <param name="value">Denominator.</param>
        /// <returns>Result of operation.</returns>
        /// <exception cref="ArgumentNullException">If input <paramref name="value"/> is null.</exception>
        public Area Divide(Distance value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return new Area(this.Value / value.Value);
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/> by <paramref name="value"/> expressed in <paramref name="unit"/>.
        /// </summary>
        /// <param name="value">Denominator expressed as a <b>Double</b> value.</param>
        /// <param name="unit">Denominator unit of measure.</param>
        /// <returns>Result of the division.</returns>
        /// <exception cref="ArgumentException">
        /// If input <paramref name="unit"/> is <see cref="VolumeUnit.Undefined">Undefined</see>.
        /// </exception>
        public Double Divide(Double value, VolumeUnit unit)
        {
            // The denominator is converted from unit to cubic meters first, so the ratio has no
            // unit. Example: 1 m³ divided by 250 with Liter gives 4.
            return this.Divide(new Volume(value, unit));
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/> by <paramref name="value"/> expressed in <paramref name="unit"/>.
        /// </summary>
        /// <param name="value">Denominator expressed as a <b>Double</b> value.</param>
        /// <param name="unit">Denominator unit of measure.</param>
        /// <returns>Result of the division.</returns>
        /// <exception cref="ArgumentException">
        /// If input <paramref name="unit"/> is <see cref="AreaUnit.Undefined">Undefined</see>.
        /// </exception>
        public Distance Divide(Double value, AreaUnit unit)
        {
            return this.Divide(new Area(value, unit));
        }

        /// <summary>
        /// Method to divide the <see cref="Volume.Value">Value</see> of the current <see cref="Volume"/> by <paramref name="value"/> expressed in <paramref name="unit"/>.
        /// </summary>
        /// <param name="value">Denominator expressed as a <b>Double</b> value.</param>
        /// <param name="unit">Denominator unit of measure.</param>
        /// <returns>Result of the division.</returns>
        /// <exception cref="ArgumentException">
        /// If input <paramref name="unit"/> is <see cref="LinearUnit.Undefined">Undefined</see>.
        /// </exception>
        public Area Divide(Double value, LinearUnit unit)
        {
            return this.Divide(new Distance(value, unit));
        }

        /// <summary>
        /// Determines if the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><b>true</b> if the specified object  is equal to the current object, <b>false otherwise</b>.</returns>
        public override Boolean Equals(Object obj)
        {
            return this.Equals(obj as Volume);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><b>true</b> if the specified object  is equal to the current object, <b>false otherwise</b>.</returns>
        public Boolean Equals(Volume other)
        {
            if (other == null)
            {
                return false;
            }

            // Tolerant comparison in cubic meters, and Unit plays no part. One cubic meter entered
            // as 1000 liters equals one entered as 1 cubic meter.
            return MathPrecision.AlmostEqual(this.Value, other.Value);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="Volume"/> object.
        /// </summary>
        /// <returns>A hash code for current <see cref="Volume"/>, suitable for use in hashing
        /// algorithms and data structures like a hash table.</returns>
        public override Int32 GetHashCode()
        {
            // Volumes that Equals treats as equal need equal hash codes. This must stay paired
            // with the tolerance used through AlmostEqual.
            return MathPrecision.GetHashCodeWithError(this.Value);
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is greater
        /// or equal to the input <paramref name="value"/> object.
        /// </summary>
        /// <param name="value">A <see cref="Volume"/> object with which to compare the current <see cref="Volume"/>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is greater or equal to the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsLargerOrEqualTo(Volume value)
        {
            // Delegates to the operator, so a null argument throws ArgumentNullException.
            return this >= value;
        }

        /// <summary>
        /// Returns a boolean value indicating if the current <see cref="Volume.Value">Value</see> is greater
        /// or equal to the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">An <see cref="Double"/> with which to compare the current <see cref="Volume"/>.</param>
        /// <returns><b>true</b> if this <see cref="Volume"/> is greater or equal to the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsLargerOrEqualTo(Double value)
        {
            return this >= value;
        }

        /// <summary>
        /// Returns a boolean value indicating if the current <see cref="Volume"/> is greater
        /// or equal to the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">A <see cref="Double"/> value with which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <param name="unit">Units of the value.</param>
        /// <returns><b>true</b> if the current <see cref="Volume.Value">Value</see> is greater or equal to the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsLargerOrEqualTo(Double value, VolumeUnit unit)
        {
            // value is converted from unit to cubic meters before the exact comparison.
            return this.IsLargerOrEqualTo(new Volume(value, unit));
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is greater
        /// than the input <paramref name="value"/> object.
        /// </summary>
        /// <param name="value">An <see cref="Volume"/> with which to compare the current <see cref="Volume"/>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is greater than the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsLargerThan(Volume value)
        {
            return this > value;
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is greater
        /// than the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">An <see cref="Double"/> with which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is greater than the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsLargerThan(Double value)
        {
            return this > value;
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is greater
        /// than the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">An <see cref="Double"/> value with which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <param name="unit">Units of the value.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is greater than the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsLargerThan(Double value, VolumeUnit unit)
        {
            return this.IsLargerThan(new Volume(value, unit));
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is
        /// smaller or equal to the input <paramref name="value"/> object.
        /// </summary>
        /// <param name="value">An <see cref="Volume"/> with which to compare the current <see cref="Volume"/>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is smaller or equal to the input <paramref name="value"/>,
        /// <b>false</b> otherwise.</returns>
        public Boolean IsSmallerOrEqualTo(Volume value)
        {
            return this <= value;
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is
        /// smaller or equal to the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">An <see cref="Double"/> with which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is smaller or equal to the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsSmallerOrEqualTo(Double value)
        {
            return this <= value;
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is
        /// smaller or equal to the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">A <see cref="Double"/> value corresponding to a volume with
        /// which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <param name="unit">Units of the value.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is smaller or equal to the input <paramref name="value"/>,
        /// <b>false</b> otherwise.</returns>
        public Boolean IsSmallerOrEqualTo(Double value, VolumeUnit unit)
        {
            return this.IsSmallerOrEqualTo(new Volume(value, unit));
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is
        /// smaller than the input <paramref name="value"/> object.
        /// </summary>
        /// <param name="value">An <see cref="Volume"/> with which to compare the current <see cref="Volume"/>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is smaller than the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsSmallerThan(Volume value)
        {
            return this < value;
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is
        /// smaller than the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">An <see cref="Double"/> with which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is smaller than the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsSmallerThan(Double value)
        {
            return this < value;
        }

        /// <summary>
        /// Returns <b>true</b> if the current <see cref="Volume.Value">Value</see> is
        /// smaller than the input <paramref name="value"/>.
        /// </summary>
        /// <param name="value">An <see cref="Double"/> value with which to compare the current <see cref="Volume.Value">Value</see>.</param>
        /// <param name="unit">Units of the value.</param>
        /// <returns><b>true</b> if the current <see cref="Volume"/> is smaller than the input <paramref name="value"/>, <b>false</b> otherwise.</returns>
        public Boolean IsSmallerThan(Double value, VolumeUnit unit)
        {
            return this.IsSmallerThan(new Volume(value, unit));
        }

        /// <summary>
        /// Method to multiply the current <see cref="Volume.Value">Value</see> with a double value.
        /// </summary>
        /// <param name="value">Multiplier.</param>
        /// <returns>If the input <paramref name="value"/> is valid then the result is the <see cref="Volume.Value">Value</see>
        /// of the current <see cref="Volume"/> multiplied by <paramref name="value"/>.Otherwise the property <see cref="Volume.Value"/>
        /// is equal to <see cref="Double.NaN">NaN</see>.</returns>
        public Volume Multiply(Double value)
        {
            // An overflow to infinity is stored as NaN by the constructor. Example: 1e308 × 10
            // gives NaN.
            return this * value;
        }

        /// <summary>
        /// Method to subtract a <see cref="Volume.Value">Value</see> of another <see cref="Volume"/> from the current.
        /// </summary>
        /// <param name="value">Volume to be subtracted.</param>
        /// <returns>If the input <paramref name="value"/> is valid then the result is the <see cref="Volume.Value">Value</see>
        /// of the current <see cref="Volume"/> minus the <see cref="Volume.Value">Value</see> of <paramref name="value"/>.
        /// Otherwise the property <see cref="Volume.Value"/> is equal to <see cref="Double.NaN">NaN</see>.</returns>
        /// <returns><br><see cref="Double.NaN">NaN</see> if the resulting <see cref="Volume"/> would be a
        /// negative value.<br></br></returns>    
        public Volume Subtract(Volume value)
        {
            // The operator applies the same negative-result check, so both paths give NaN when
            // value is larger. A null value throws from the < operator.
            return (this < value) ? new Volume(Double.NaN) : this - value;
        }

        /// <summary>
        /// Method to subtract a double values from the current <see cref="Volume.Value">Value</see>.
        /// </summary>
        /// <param name="value">Value to be subtracted.</param>
        /// <returns>If the input <paramref name="value"/> is valid then the result is the <see cref="Volume.Value">Value</see>
        /// of the current <see cref="Volume"/> minus <paramref name="value"/>. Otherwise the property <see cref="Volume.Value"/>
        /// is equal to <see cref="Double.NaN">NaN</see>.</returns>
        /// <returns><br><see cref="Double.NaN">NaN</see> if the resulting <see cref="Double"/> would be a negative value.<br></br></returns>
        public Volume Subtract(Double value)
        {
            // value is read as cubic meters. A larger value gives NaN, not a negative volume.
            return (this < value) ? new Volume(Double.NaN) : this - value;
        }

        /// <summary>
        /// Method to subtract a value expressed in units from the current <see cref="Volume.Value">Value</see>.
        /// </summary>
        /// <param name="value">Value to be subtracted.</param>
        /// <param name="unit">Units of the value.</param>
        /// <returns>If the input <paramref name="value"/> is valid then the result is the <see cref="Volume.Value">Value</see>
        /// of the current <see cref="Volume"/> minus <paramref name="value"/> expressed in <paramref name="unit"/> volume units. Otherwise the property <see cref="Volume.Value"/>
        /// is equal to <see cref="Double.NaN">NaN</see>.</returns>
        /// <returns><br><see cref="Double.NaN">NaN</see> if the resulting <see cref="Volume"/> would be a negative value.<br></br></returns>
        public Volume Subtract(Double value, VolumeUnit unit)
        {
            // The value is converted to cubic meters before comparing, so the check does not
            // depend on units. Example: 2 m³ minus 3000 with Liter gives NaN.
            Volume volume = new Volume(value, unit);

            return (this < volume) ? new Volume(Double.NaN) : this.Subtract(volume);
        }

        /// <summary>
        /// Returns the string representation for the current instance using the specified unit.
        /// </summary>
        /// <param name="unit">Value unit qualifier.</param>
        /// <returns>The string representation of current instance in specific unit.</returns>
        public String ToString(VolumeUnit unit)
        {
            // The default precision is 2, and the unit abbreviation is shown.
            return this.ToString(unit, 2);
        }

        /// <summary>
        /// Returns the string representation for the current instance using the specified unit and precision.
        /// </summary>
        /// <param name="unit">Value unit qualifier.</param>
        /// <param name="precision">Precision to be used in string conversion.</param>
        /// <returns>The string representation of current instance in specific unit.</returns>
        public String ToString(VolumeUnit unit, Int32 precision)
        {
            return this.ToString(unit, precision, true);
        }

        /// <summary>
        /// Returns the string representation for the current instance using the specified unit.
        /// </summary>
        /// <param name="unit">Value unit qualifier.</param>
        /// <param name="precision">Precision to be used in string conversion.</param>
        /// <param name="showAbbreviation">If <b>true</b> it returns the abbreviation of the unit.</param>
        /// <returns>The string representation of current instance in specific unit.</returns>
        public String ToString(VolumeUnit unit, Int32 precision, Boolean showAbbreviation)
        {
            return this.ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);
        }

        /// <summary>
        /// Returns the string representation for the current instance using the specified unit and number format.
        /// </summary>
        /// <param name="unit">Value unit qualifier.</param>
        /// <param name="precision">Precision to be used in string conversion.</param>
        /// <param name="showAbbreviation">If <b>true</b> it returns the abbreviation of the unit.</param>
        /// <param name="numberFormat">Number format to be used in string conversion.</param>
        /// <returns>The string representation of current instance in specific unit.</returns>
        public String ToString(VolumeUnit unit, Int32 precision, Boolean showAbbreviation, MathNumberFormat numberFormat)
        {
            Double parsedValue;

            String unitAbbreviation = null;
            // The number is converted to the requested unit, not to the stored Unit, so one
            // instance can be shown in any unit.
            switch (unit)
            {
                case VolumeUnit.CubicMeter:
                    {
                        parsedValue = this.Value;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_CubicMeter;
                        }
                    }

                    break;

                case VolumeUnit.HectareMeter:
                    {
                        // Each branch reads the matching unit property, which converts from the
                        // stored cubic meters.
                        parsedValue = this.HectareMeter;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_HectareMeter;
                        }
                    }
                    break;

                case VolumeUnit.Liter:
                    {
                        parsedValue = this.Liter;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_Liter;
                        }
                    }
                    break;

                case VolumeUnit.CubicInch:
                    {
                        parsedValue = this.CubicInch;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_CubicInch;
                        }
                    }
                    break;

                case VolumeUnit.CubicFeet:
                    {
                        parsedValue = this.CubicFeet;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_CubicFeet;
                        }
                    }
                    break;

                case VolumeUnit.CubicUsSurveyFeet:
                    {
                        parsedValue = this.CubicUsSurveyFeet;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_CubicUsSurveyFeet;
                        }
                    }
                    break;
                case VolumeUnit.CubicYard:
                    {
                        parsedValue = this.CubicYard;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_CubicYard;
                        }
                    }
                    break;

                case VolumeUnit.AcreFeet:
                    {
                        parsedValue = this.AcreFeet;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_AcreFeet;
                        }
                    }
                    break;

                case VolumeUnit.UsGallon:
                    {
                        parsedValue = this.UsGallon;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_UsGallon;
                        }
                    }
                    break;

                case VolumeUnit.ImperialGallon:
                    {
                        parsedValue = this.ImperialGallon;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_ImperialGallon;
                        }
                    }
                    break;

                // Undefined and unlisted units fall back to cubic meters with the cubic meter
                // abbreviation. ConvertTo throws for the same input instead.
                default:
                    {
                        parsedValue = this.Value;
                        if (showAbbreviation)
                        {
                            unitAbbreviation = Resources.Abbreviation_VolumeUnit_CubicMeter;
                        }
                    }
                    break;
            }

            // Without the abbreviation only the number is returned, with no trailing space.
            if (!showAbbreviation)
            {
                return FastConvert.ToString(parsedValue, 0, precision, numberFormat);
            }
            // The output is the number, one space, then the abbreviation taken from the resources.
            System.Text.StringBuilder sb=new System.Text.StringBuilder();
            sb.Append( FastConvert.ToString(parsedValue, 0, precision, numberFormat));
            sb.Append(' ');
            sb.Append(unitAbbreviation);
            return sb.ToString();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns the volume expressed in acre feet.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in acre feet.</returns>
        private Double ToAcreFeet()
        {
            // The private helper factors repeat those in ToUnit and must change together with
            // them. Otherwise ConvertTo and ToUnit would disagree.
            return this.Value * 0.00081071319378991;
        }

        /// <summary>
        /// Returns the volume expressed in cubic feet.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in cubic feet.</returns>
        private Double ToCubicFeet()
        {
            return this.Value * 35.314666721489;
        }

        /// <summary>
        /// Returns the volume expressed in cubic inch.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in cubic inch.</returns>
        private Double ToCubicInch()
        {
            return this.Value * 61023.744094732;
        }

        /// <summary>
        /// Stores the volume, expressed in <paramref name="unit"/>, as cubic meters and sets the unit.
        /// </summary>
        /// <param name="value">Volume expressed in <paramref name="unit"/>.</param>
        /// <param name="unit">Unit of measure.</param>
        /// <exception cref="ArgumentException">If input <paramref name="unit"/> is <see cref="VolumeUnit.Undefined">Undefined</see>.</exception>
        private void ToCubicMeters(Double value, VolumeUnit unit)
        {
            // Unit is assigned before the conversion runs. If ToValue throws for an unknown unit,
            // the instance already carries the new Unit while volumeValue keeps its earlier
            // number.
            this.Unit = unit;
            // volumeValue always ends up in cubic meters, and only Unit remembers what the caller
            // supplied. Example: value 2 with UsGallon stores 2 × 0.003785411784 = 0.007570823568.
            this.volumeValue = Volume.ToValue(value, unit);
        }

        /// <summary>
        /// Returns the volume expressed in cubic US survey feet.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in cubic US survey feet.</returns>
        private Double ToCubicUsSurveyFeet()
        {
            return this.Value * 35.31445483391203;
        }

        /// <summary>
        /// Returns the volume expressed in cubic yard.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in cubic yard.</returns>
        private Double ToCubicYard()
        {
            return this.Value * 1.3079506193144;
        }

        /// <summary>
        /// Returns the volume expressed in hectare meter.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in hectare meter.</returns>
        private Double ToHectareMeter()
        {
            return this.Value * 0.0001;
        }

        /// <summary>
        /// Returns the value expressed in imperial gallon.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in imperial gallon.</returns>
        private Double ToImperialGallon()
        {
            return this.Value * 219.96924829909;
        }

        /// <summary>
        /// Returns the volume expressed in liter.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in liter.</returns>
        private Double ToLiter()
        {
            // Example: 0.25 m³ gives 250 liters.
            return this.Value * 1000;
        }

        /// <summary>
        /// Returns the volume expressed in US gallons.
        /// </summary>
        /// <returns>A <see cref="Double"/> representing the current <see cref="Volume"/> expressed in US gallons.</returns>
        private Double ToUsGallon()
        {
            return this.Value * 264.17205235815;
        }
    #endregion
    }
}
