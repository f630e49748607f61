using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// These methods returns and represents mass in the gram unit.
    /// </summary>
    public sealed class Mass : IEquatable<Mass>, IComparable<Mass>
    {
        #region Fields

        /// <summary>
        /// Always holds grams; it is assigned only through ToValue in ToGrams.
        /// </summary>
        private double massValue;

        #endregion Fields

        #region Constructors

        ///<summary>
        ///Initializes a new instance of the <see cref="Mass"/> class.
        ///</summary>
        public Mass()
        {
            // Unit is set before Value because the Value setter converts from the current Unit; in
            // this order 0 is read as grams.
            Unit = MassUnit.Gram;
            Value = 0;
        }

        ///<summary>
        ///Initializes a new instance of the <see cref="Mass"/> class.
        ///</summary>
        ///<param name="value">A value in <see cref="MassUnit.Gram"/> unit.</param>
        public Mass(double value)
        {
            // Same ordering rule as the parameterless constructor: Unit must be Gram before Value
            // is assigned, so the argument is taken as grams.
            Unit = MassUnit.Gram;
            Value = value;
        }

        /// <summary>
        /// Intialize a instance in user defined unit.
        /// </summary>
        /// <param name="value">value in user defined unit</param>
        /// <param name="unit">Mass unit</param>
        public Mass(double value, MassUnit unit)
        {
            // Stores the value converted to grams and keeps unit for display: new Mass(2,
            // MassUnit.Kilogram) has Value 2000 and Unit Kilogram. MassUnit.Undefined makes
            // ToValue throw ArgumentException unless value is NaN or infinite.
            ToGrams(value, unit);
        }

        /// <summary>
        /// Intialize a instance in user defined unit.
        /// </summary>
        /// <param name="value">value in user defined unit</param>
        /// <param name="unit">Mass unit</param>
        public Mass(int value, MassUnit unit)
        {
            // The int converts to double, so this takes the same path as the double overload.
            ToGrams(value, unit);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the current value in centigrams
        /// </summary>
        /// <value> Double representation of the mass in centigrams unit. </value>
        public Double Centigrams
        {
            get
            {
                return ToCentigrams();
            }
            set
            {
                // Also switches Unit to Centigram, so later ToString() calls show centigrams:
                // assigning 250 stores 2.5 g.
                ToGrams(value, MassUnit.Centigram);
            }
        }

        /// <summary>
        /// Gets or sets the current value in kilograms
        /// </summary>
        /// <value> Double representation of the mass in kilograms unit. </value>
        public Double Kilograms
        {
            get
            {
                // Scales the gram value by 0.001: 1500 g gives 1.5.
                return ToKilograms();
            }
            set
            {
                // Also switches Unit to Kilogram: assigning 1.5 stores 1500 g.
                ToGrams(value, MassUnit.Kilogram);
            }
        }

        /// <summary>
        /// Gets or sets the current value in milligrams
        /// </summary>
        /// <value> Double representation of the mass in milligrams unit. </value>
        public Double Milligrams
        {
            get
            {
                return ToMilligrams();
            }
            set
            {
                // Also switches Unit to Milligram: assigning 2500 stores 2.5 g.
                ToGrams(value, MassUnit.Milligram);
            }
        }

        /// <summary>
        /// Gets or sets the current unit.
        /// </summary>
        public MassUnit Unit { get; set; }

        /// <summary>
        /// Gets or sets the current value in <see cref="MassUnit.Gram"/> unit.
        /// </summary>
        /// <value> Double representation of the mass in <see cref="MassUnit.Gram"/> unit. </value>
        public Double Value
        {
            get
            {
                return massValue;
            }
            set
            {
                // Setting reads the assigned number in the current Unit and stores it in grams,
                // while the getter always returns grams. With Unit set to Kilogram, assigning 2
                // stores 2000 and the getter then returns 2000.
                ToGrams(value, Unit);
            }
        }

        #endregion Properties

        #region Operators

        /// <summary>
        /// Operator overloading for + for the mass class.
        /// </summary>
        /// <param name="first">The first instance of type 'Mass'</param>
        /// <param name="second">The second instance of type 'Mass'</param>
        /// <returns>'Mass' instance with the value of addition of first and second.</returns>
        public static Mass operator +(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The result is built with the grams constructor, so its Unit is Gram whatever the
            // operands' units were: 1 kg plus 500 g gives Value 1500 with Unit Gram.
            return new Mass(first.Value + second.Value);
        }

        /// <summary>
        /// Operator overloading for  + for the mass class.
        /// </summary>
        /// <param name="first">The first instance of type 'Mass'</param>
        /// <param name="value">A second value (double) to be added to the mass value</param>
        /// <returns>'Mass' instance with the value of addition of first.Value and second.</returns>
        public static Mass operator +(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // value is taken as grams. A sum that overflows to infinity is stored as NaN, since
            // the constructor passes it through ToValue.
            return new Mass(first.Value + value);
        }

        /// <summary>
        /// Operator overloading for / for the mass class.
        /// </summary>
        /// <param name="first">The first instance of type 'Mass'</param>
        /// <param name="second">The second instance of type 'Mass'</param>
        /// <returns>'double' instance with the value of division of first and second.</returns>
        public static double operator /(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Both values are in grams, so the quotient is a plain ratio. A zero divisor gives
            // infinity or NaN from double division rather than an exception.
            return (first.Value / second.Value);
        }

        /// <summary>
        /// Operator overloading for  / for the mass class.
        /// </summary>
        /// <param name="first">The first instance of type 'Mass'</param>
        /// <param name="value">A second value (double) to be divided with the mass value</param>
        /// <returns>'Mass' instance with the value of division of first.Value and second.</returns>
        public static Mass operator /(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // Dividing by zero gives an infinite quotient, which the constructor stores as NaN; 0
            // divided by 0 is NaN as well.
            return new Mass((first.Value / value));
        }

        /// <summary>
        /// Operator overloading for == for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="second">Other instance with value to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is equal to the value of second. </returns>
        public static bool operator ==(Mass first, Mass second)
        {
            // ReferenceEquals is used because writing first == null here would call this same
            // operator again and recurse without end.
            if (object.ReferenceEquals(first, null) && object.ReferenceEquals(second, null))
            {
                return true;
            }
            else if ((object.ReferenceEquals(first, null)) || (object.ReferenceEquals(second, null)))
            {
                // This means one is null and other is not.
                return false;
            }

            // Both operands are non-null here, so Equals(Mass) never reaches its null check.
            // Equality is the MathPrecision.AlmostEqual test, not exact double equality.
            return first.Equals(second);
        }

        /// <summary>
        /// Operator overloading for == for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="value">Other value with value of type double to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is equal to value or not. </returns>
        public static bool operator ==(Mass first, double value)
        {
            // null does not convert to double, so this comparison resolves to the Mass/Mass
            // operator rather than this one. A null Mass never equals a number.
            if (first == null)
            {
                return false;
            }

            return MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Operator overloading for > for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="second">Other instance with value to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is greater than the value of second or not.</returns>
        public static bool operator >(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The ordering operators compare the raw gram values exactly, while == goes through
            // MathPrecision.AlmostEqual. Any NaN operand makes the result false.
            return (first.Value > second.Value);
        }

        /// <summary>
        /// Operator overloading for > for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="value">The value of type 'double' to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is greater than value or not. </returns>
        public static bool operator >(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return (first.Value > value);
        }

        /// <summary>
        /// Operator overloading for >= for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="second">Other instance with value to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is greater than or equal to the value of second or not.</returns>
        public static bool operator >=(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return (first.Value >= second.Value);
        }

        /// <summary>
        /// Operator overloading for >= for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="value">The value of type 'double' to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is greater than or equal to value or not. </returns>
        public static bool operator >=(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return (first.Value >= value);
        }

        /// <summary>
        /// Operator overloading for != for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="second">Other instance with value to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is not equal to the value of second. </returns>
        public static bool operator !=(Mass first, Mass second)
        {
            // Negating == keeps its null rules: two nulls are equal, and one null against a
            // non-null gives true here.
            return !(first == second);
        }

        /// <summary>
        /// Operator overloading for != for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="value">Other value with value of type double to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is not equal to value or not. </returns>
        public static bool operator !=(Mass first, double value)
        {
            // Mirrors the Mass/double == operator: a null Mass is unequal to every number.
            if (first == null)
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(first.Value, value);
        }

        /// <summary>
        /// Operator overloading for &lt; for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="second">Other instance with value to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is less than the value of second or not.</returns>
        public static bool operator <(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return (first.Value < second.Value);
        }

        /// <summary>
        /// Operator overloading for &lt; for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="value">The value of type 'double' to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is less than value or not. </returns>
        public static bool operator <(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return (first.Value < value);
        }

        /// <summary>
        /// Operator overloading for &lt;= for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="second">Other instance with value to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is less than or equal to the value of second or not.</returns>
        public static bool operator <=(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return (first.Value <= second.Value);
        }

        /// <summary>
        /// Operator overloading for &lt;= for the mass class.
        /// </summary>
        /// <param name="first">The instance with the value to be compared.</param>
        /// <param name="value">The value of type 'double' to be compared with the value of first.</param>
        /// <returns>'Boolean' representing if the value of first is less than or equal to value or not. </returns>
        public static bool operator <=(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            return (first.Value <= value);
        }

        /// <summary>
        /// Operator overloading for * for the mass class.
        /// </summary>
        /// <param name="first">The first instance of type 'Mass'</param>
        /// <param name="value">A second value (double) by which the mass value is multiplied by</param>
        /// <returns>'Mass' instance with the value of multiplication of first.Value and second.</returns>
        public static Mass operator *(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // A product that overflows to infinity is stored as NaN by the constructor.
            return new Mass((first.Value * value));
        }

        /// <summary>
        /// Operator overloading for - for the mass class.
        /// </summary>
        /// <param name="first">The first instance of type 'Mass'</param>
        /// <param name="second">The second instance of type 'Mass'</param>
        /// <returns>'Mass' instance with the value of subtraction of first and second.</returns>
        public static Mass operator -(Mass first, Mass second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // A result below zero is returned as NaN instead of a negative mass: 3 g minus 5 g
            // gives NaN, and 5 g minus 5 g gives 0. If either operand is NaN the comparison is
            // false and the subtraction below yields NaN too.
            if (first < second)
            {
                return new Mass(double.NaN);
            }
            else
            {
                return new Mass(first.Value - second.Value);
            }
        }

        /// <summary>
        /// Operator overloading for  - for the mass class.
        /// </summary>
        /// <param name="first">The instance of type 'Mass'</param>
        /// <param name="value">A second value (double) to be subtracted from the mass value</param>
        /// <returns>'Mass' instance with the value of subtraction of first.Value and second.</returns>
        public static Mass operator -(Mass first, double value)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            // Same rule with value in grams: 3 g minus 5 gives NaN rather than -2.
            if (first.Value < value)
            {
                return new Mass(double.NaN);
            }
            else
            {
                return new Mass(first.Value - value);
            }
        }

        #endregion Operators

        #region Public Methods

        /// <summary>
        /// Gets the UnitKind of MassUnit.
        /// </summary>
        /// <param name="unit">MassUnit.</param>
        /// <returns>The representation of the unit and kind.</returns>
        public static UnitKind GetUnitKind(MassUnit unit)
        {
            // Any MassUnit value not named here throws ArgumentOutOfRangeException; Undefined is
            // accepted and maps to UnitKind.Undefined.
            switch (unit)
            {
                case MassUnit.Undefined:
                    return UnitKind.Undefined;

                case MassUnit.Milligram:
                case MassUnit.Centigram:
                case MassUnit.Gram:
                case MassUnit.Kilogram:
                    return UnitKind.Metric;

                default:
                    throw new ArgumentOutOfRangeException("unit");
            }
        }

        /// <summary>
        /// Provides the string representation of a value without unit abbreviation.
        /// </summary>
        /// <param name="value">A value in <see cref="MassUnit.Gram"/> unit to be converted to string.</param>
        /// <param name="unit">The <see cref="MassUnit"/> used for the result string.</param>
        /// <param name="precision">A non- negative <paramref name="precision"/> specifier.</param>
        /// <returns>A string that represents the value converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public static string ToString(double value, MassUnit unit, int precision)
        {
            // value is taken as grams and converted to unit before formatting: 1500 with Kilogram
            // formats 1.5.
            return new Mass(value).ToString(unit, precision);
        }

        /// <summary>
        /// Provides the string representation of a value.
        /// </summary>
        /// <param name="value">A value in <see cref="MassUnit.Gram"/> unit to be converted to string.</param>
        /// <param name="unit">The <see cref="MassUnit"/> used for the result string.</param>
        /// <param name="precision">A non- negative <paramref name="precision"/> specifier.</param>
        /// <param name="showAbreviation">if set to <c>true</c> unit abbreviation string is included in the result string.</param>
        /// <returns>A string that represents the value converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public static string ToString(double value, MassUnit unit, int precision, bool showAbreviation)
        {
            return new Mass(value).ToString(unit, precision, showAbreviation);
        }

        /// <summary>
        /// Provides the string representation of a value.
        /// </summary>
        /// <param name="value">A value in <see cref="MassUnit.Gram"/> unit to be converted to string.</param>
        /// <param name="unit">The <see cref="MassUnit"/> used for the result string.</param>
        /// <param name="precision">A non- negative <paramref name="precision"/> specifier.</param>
        /// <param name="showAbreviation">if set to <c>true</c> unit abbreviation string is included in the result string.</param>
        /// <param name="numberFormat">Specify the <paramref name="numberFormat"/> used to convert the value</param>
        /// <returns>A string that represents the value converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public static string ToString(double value, MassUnit unit, int precision, bool showAbreviation, MathNumberFormat numberFormat)
        {
            return new Mass(value).ToString(unit, precision, showAbreviation, numberFormat);
        }

        /// <summary>
        /// Converts the value in gram to the target unit provided.
        /// </summary>
        /// <param name="value">The value in gram to the target unit provided.</param>
        /// <param name="unit">The target MassUnit.</param>
        /// <returns>A double representing value.</returns>
        public static double ToUnit(double value, MassUnit unit)
        {
            // Converts a number of grams into unit: 2500 with Kilogram gives 2.5, and 2.5 with
            // Milligram gives 2500. NaN and infinities come back as NaN before the unit is
            // checked.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case MassUnit.Milligram:
                    return (double)(value * 1000);

                case MassUnit.Centigram:
                    return (double)(value * 100);

                case MassUnit.Gram:
                    return value;

                case MassUnit.Kilogram:
                    return (double)(value * 0.001);

                default:
                    throw new ArgumentException("Mass unit not specified", "unit");
            }
        }

        /// <summary>
        /// Converts the value in gram from the target unit provided.
        /// </summary>
        /// <param name="value">The value in gram from the target unit provided.</param>
        /// <param name="unit">The target MassUnit.</param>
        /// <returns>A double representing value.</returns>
        public static double ToValue(double value, MassUnit unit)
        {
            // Converts a number given in unit into grams, the opposite direction to ToUnit: 2.5
            // with Kilogram gives 2500, and 250 with Centigram gives 2.5. NaN and both infinities
            // become NaN, and because this check comes before the switch, an unknown unit does not
            // throw for them.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            switch (unit)
            {
                case MassUnit.Milligram:
                    return (double)(value * 0.001);

                case MassUnit.Centigram:
                    return (double)(value * 0.01);

                case MassUnit.Gram:
                    return value;

                case MassUnit.Kilogram:
                    return (double)(value * 1000);

                default:
                    throw new ArgumentException("Mass unit not specified", "unit");
            }
        }

        /// <summary>
        /// Convert a text into a unit enum value.
        /// </summary>
        /// <param name="str">The string</param>
        /// <returns>The unit enum value</returns>
        public static MassUnit UnitFromString(string str)
        {
            // Null or empty text gives Undefined rather than an exception. Text of only spaces is
            // trimmed to empty below and then throws as an unknown unit.
            if (string.IsNullOrEmpty(str))
            {
                return MassUnit.Undefined;
            }

            // Trimming and invariant upper-casing make the match case-insensitive and independent
            // of the current culture: " kg " and "Kilogram" both match.
            switch (str.Trim().ToUpperInvariant())
            {
                case "MILLIGRAM":
                case "MG":
                    return MassUnit.Milligram;

                case "CENTIGRAM":
                case "CG":
                    return MassUnit.Centigram;

                case "GRAM":
                case "G":
                    return MassUnit.Gram;

                case "KILOGRAM":
                case "KG":
                    return MassUnit.Kilogram;

                default:
                    throw new ArgumentException("Mass unit not known", "str");
            }
        }

        /// <summary>
        /// Add the value in the same unit.
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>The sum.</returns>
        public Mass Add(Mass value)
        {
            // A null argument throws ArgumentNullException named "second" from the + operator.
            return this + value;
        }

        /// <summary>
        /// Add the value in the same unit "gram".
        /// </summary>
        /// <param name="value">The value in the unit "gram"</param>
        /// <returns>The sum.</returns>
        public Mass Add(double value)
        {
            return this + value;
        }

        /// <summary>
        /// Add a value in user defined unit.
        /// </summary>
        /// <param name="value">The value in user defined unit</param>
        /// <param name="unit">Measurement unit</param>
        /// <returns>The sum.</returns>
        public Mass Add(double value, MassUnit unit)
        {
            // value is converted to grams first: 2 g plus 5 with Milligram gives 2.005 g.
            return Add(new Mass(value, unit));
        }

        /// <summary>
        /// Compares to other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>A Int32</returns>
        public int CompareTo(Mass other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // double.CompareTo places NaN below every number and treats two NaNs as equal, so NaN
            // masses still sort consistently. The comparison is exact, not the MathPrecision one
            // used by Equals.
            return Value.CompareTo(other.Value);
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A Int32</returns>
        public int CompareTo(double item)
        {
            return Value.CompareTo(item);
        }

        /// <summary>
        /// Compares the specified item in the user defined unit
        /// </summary>
        /// <param name="item">The user defined value.</param>
        /// <param name="unit">value unit</param>
        /// <returns>An integer that indicates the relative order of the objects being compared in <see cref="MassUnit"/> unit.</returns>
        public int CompareTo(double item, MassUnit unit)
        {
            // item is converted to grams first, so 500 g compared with 1 Kilogram gives a negative
            // result.
            return CompareTo(new Mass(item, unit));
        }

        /// <summary>
        /// Compares to object.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A Int32</returns>
        public int CompareTo(object value)
        {
            // A non-Mass argument makes the cast throw InvalidCastException; null passes through
            // and is rejected by CompareTo(Mass).
            return CompareTo((Mass)value);
        }

        /// <summary>
        /// Returns the mass value in the given unit.
        /// </summary>
        /// <param name="unit">The unit to be converted to</param>
        /// <returns>Mass value in the converted unit</returns>
        public double ConvertTo(MassUnit unit)
        {
            // Unlike ToString, which falls back to grams, Undefined or any unnamed unit throws
            // ArgumentException here.
            switch (unit)
            {
                case MassUnit.Centigram:
                    return Centigrams;

                case MassUnit.Kilogram:
                    return Kilograms;

                case MassUnit.Gram:
                    return Value;

                case MassUnit.Milligram:
                    return Milligrams;

                default:
                    throw new ArgumentException("Mass unit not specified", "unit");
            }
        }

        /// <summary>
        /// Divides the value by the given mass.
        /// </summary>
        /// <param name="value">The divisor.</param>
        /// <returns>Quotient of the arguments.</returns>
        public double Divide(Mass value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides the value of the mass by the value.
        /// </summary>
        /// <param name="value">The divisor.</param>
        /// <returns>Quotient of the arguments in the unit of the first argument.</returns>
        public Mass Divide(double value)
        {
            return this / value;
        }

        /// <summary>
        /// Divides the value of the mass by the given value in the given unit.
        /// </summary>
        /// <param name="value">The divisor value.</param>
        /// <param name="unit">The unit of the divisor. This does not change the unit of the first argument.</param>
        /// <returns>Quotient of the arguments.</returns>
        public double Divide(double value, MassUnit unit)
        {
            // The divisor is converted to grams first: 500 g divided by 1 Kilogram gives 0.5.
            return Divide(new Mass(value, unit));
        }

        /// <summary>
        /// Checks the other instance is alomost equal to the current value.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if Other is almost equal to the current value.</returns>
        public bool Equals(Mass other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Compares the gram values through MathPrecision.AlmostEqual.
            return MathPrecision.AlmostEqual(Value, other.Value);
        }

        /// <summary>
        /// Checks the other instance for equality with the current value.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>True if Other is almost equal to the current value.</returns>
        public override bool Equals(object obj)
        {
            return obj is Mass other && Equals(other);
        }

        /// <summary>
        /// Gets the hash code of the value with least significant digits ignored.
        /// </summary>
        /// <returns>The hash code of <see cref="Value"/></returns>
        public override int GetHashCode()
        {
            // Hashing goes through MathPrecision, just as Equals goes through
            // MathPrecision.AlmostEqual instead of exact equality; the two should be changed
            // together.
            return MathPrecision.GetHashCodeWithError(Value);
        }

        /// <summary>
        /// Checks if the object mass object has mass value larger than or equal to the given mass value
        /// </summary>
        /// <param name="value">Instance with the value to be compared with.</param>
        /// <returns>A value indicating if Value is larger than or equal to the target value</returns>
        public bool IsLargerOrEqualTo(Mass value)
        {
            return this >= value;
        }

        /// <summary>
        /// Checks if the Value of the varibale <see cref="Value"/>  is larger than or equal to the given value.
        /// </summary>
        /// <param name="value">Value to be compared with.</param>
        /// <returns>A value indicating if <see cref="Value"/> is larger than or equal to the target value</returns>
        public bool IsLargerOrEqualTo(double value)
        {
            return this >= value;
        }

        /// <summary>
        /// Checks if the value of the variable <see cref="Value"/> is larger than or equal to the given value in the given unit.
        /// </summary>
        /// <param name="value">The value to be compared with.</param>
        /// <param name="unit">The unit of the target value.</param>
        /// <returns>A value indicating if <see cref="Value"/> is larger than or equal to the target value</returns>
        public bool IsLargerOrEqualTo(double value, MassUnit unit)
        {
            return IsLargerOrEqualTo(new Mass(value, unit));
        }

        /// <summary>
        /// Checks if the object mass object has mass value larger than the given mass value.
        /// </summary>
        /// <param name="value">Instance with the value to be compared with.</param>
        /// <returns>A value indicating if Value is larger than the target value.</returns>
        public bool IsLargerThan(Mass value)
        {
            return this > value;
        }

        /// <summary>
        /// Checks if the Value of the varibale <see cref="Value"/>  is larger than the given value.
        /// </summary>
        /// <param name="value">Value to be compared with.</param>
        /// <returns>A value indicating if <see cref="Value"/> is larger than the target value.</returns>
        public bool IsLargerThan(double value)
        {
            return this > value;
        }

        /// <summary>
        /// Checks if the value of the variable <see cref="Value"/> is larger than the given value in the given unit.
        /// </summary>
        /// <param name="value">The value to be compared with.</param>
        /// <param name="unit">The unit of the target value.</param>
        /// <returns>A value indicating if <see cref="Value"/> is larger than the target value.</returns>
        public bool IsLargerThan(double value, MassUnit unit)
        {
            return IsLargerThan(new Mass(value, unit));
        }

        /// <summary>
        /// Checks if the object mass object has mass value smaller than or equal to the given mass value.
        /// </summary>
        /// <param name="value">Instance with the value to be compared with.</param>
        /// <returns>A value indicating if Value is smaller than or equal to the target value.</returns>
        public bool IsSmallerOrEqualTo(Mass value)
        {
            return this <= value;
        }

        /// <summary>
        /// Checks if the Value of the varibale <see cref="Value"/>  is smaller than or equal to the given value.
        /// </summary>
        /// <param name="value">Value to be compared with.</param>
        /// <returns>A value indicating if <see cref="Value"/> is smaller than or equal to the target value.</returns>
        public bool IsSmallerOrEqualTo(double value)
        {
            return this <= value;
        }

        /// <summary>
        /// Checks if the value of the variable <see cref="Value"/> is smaller than or equal to the given value in the given unit.
        /// </summary>
        /// <param name="value">The value to be compared with.</param>
        /// <param name="unit">The unit of the target value.</param>
        /// <returns>A value indicating if <see cref="Value"/> is smaller than or equal to the target value.</returns>
        public bool IsSmallerOrEqualTo(double value, MassUnit unit)
        {
            return IsSmallerOrEqualTo(new Mass(value, unit));
        }

        /// <summary>
        /// Checks if the object mass object has mass value smaller than the given mass value.
        /// </summary>
        /// <param name="value">Instance with the value to be compared with.</param>
        /// <returns>A value indicating if Value is smaller than the target value.</returns>
        public bool IsSmallerThan(Mass value)
        {
            return this < value;
        }

        /// <summary>
        /// Checks if the Value of the varibale <see cref="Value"/>  is smaller than the given value.
        /// </summary>
        /// <param name="value">Value to be compared with.</param>
        /// <returns>A value indicating if <see cref="Value"/> is smaller than the target value.</returns>
        public bool IsSmallerThan(double value)
        {
            return this < value;
        }

        /// <summary>
        /// Checks if the value of the variable <see cref="Value"/> is smaller than the given value in the given unit.
        /// </summary>
        /// <param name="value">The value to be compared with.</param>
        /// <param name="unit">The unit of the target value.</param>
        /// <returns>A value indicating if <see cref="Value"/> is smaller than the target value.</returns>
        public bool IsSmallerThan(double value, MassUnit unit)
        {
            return IsSmallerThan(new Mass(value, unit));
        }

        /// <summary>
        /// performs multiplication.
        /// </summary>
        /// <param name="value">The second value.</param>
        /// <returns>The multiplication.</returns>
        public Mass Multiply(double value)
        {
            return this * value;
        }

        /// <summary>
        ///  Subtract mass
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The Mass value</returns>
        public Mass Subtract(Mass value)
        {
            // The null check happens in the < operator, so a null value throws
            // ArgumentNullException named "second". A negative result is caught here and returned
            // as NaN, as the - operator does.
            if (this < value)
            {
                return new Mass(double.NaN);
            }
            else
            {
                return this - value;
            }
        }

        /// <summary>
        /// Subtracts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The Mass value</returns>
        public Mass Subtract(double value)
        {
            if (this < value)
            {
                return new Mass(double.NaN);
            }
            else
            {
                return this - value;
            }
        }

        /// <summary>
        /// Subtracts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">Measurement unit</param>
        /// <returns>The Mass value, or null if the value is larger than this mass</returns>
        public Mass Subtract(double value, MassUnit unit)
        {
            var m = new Mass(value, unit);
            // Uses the same comparison as Subtract(Mass) but answers null instead of a NaN mass;
            // for example 500 g minus 1 with Kilogram gives null.
            return this < m ? null : Subtract(m);
        }

        /// <summary>
        /// Provides the string representation of the instance with <see cref="Unit"/> unit.
        /// </summary>
        /// <returns>A string that represents the value of the instance converted from <see cref="MassUnit.Gram"/> unit to <see cref="Unit"/> unit</returns>
        public override string ToString()
        {
            // Formats in the unit the mass was last given in, for example Kilogram after new
            // Mass(2, MassUnit.Kilogram), with precision 3 and the abbreviation.
            return ToString(Unit);
        }

        /// <summary>
        /// Provides the string representation of the instance with the unit of user.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>A string that represents the value of the instance converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public string ToString(MassUnit unit)
        {
            return ToString(unit, 3);
        }

        /// <summary>
        /// Provides the string representation of the instance with the unit and precision.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">Required precision of the double.ToString() function (default 3)</param>
        /// <returns>A string that represents the value of the instance converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public string ToString(MassUnit unit, int precision)
        {
            return ToString(unit, precision, true);
        }

        /// <summary>
        /// Provides the string representation of the instance with the unit and precision.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="precision">Required precision of the double.ToString() function (default 3)</param>
        /// <param name="showAbbreviation">if set to <c>true</c> abbreviation string is included.</param>
        /// <returns>A string that represents the value of the instance converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public string ToString(MassUnit unit, int precision, bool showAbbreviation)
        {
            return ToString(unit, precision, showAbbreviation, MathNumberFormat.Default);
        }

        /// <summary>
        /// Provides the string representation of the instance with the unit and precision, number format
        /// </summary>
        /// <param name="unit">Mass unit</param>
        /// <param name="precision">Required precision of the double.ToString() function (default 3)</param>
        /// <param name="showAbbreviation">if set to <c>true</c> abbreviation string is included.</param>
        /// <param name="numberFormat">Specify the culture to used to convert the number to string</param>
        /// <returns>A string that represents the value of the instance converted from <see cref="MassUnit.Gram"/> unit to <paramref name="unit"/> unit</returns>
        public string ToString(MassUnit unit, int precision, bool showAbbreviation, MathNumberFormat numberFormat)
        {
            // Every branch assigns value, which the compiler requires before it is used below;
            // abbreviation stays null when showAbbreviation is false.
            double value;
            string abbreviation = null;
            switch (unit)
            {
                case MassUnit.Milligram:
                    value = Milligrams;
                    if (showAbbreviation)
                    {
                        abbreviation = Alrinor.Sprout.Math.Properties.Resources.Abbreviation_MassUnit_Milligram;
                    }

                    break;

                case MassUnit.Centigram:
                    value = Centigrams;
                    if (showAbbreviation)
                    {
                        abbreviation = Alrinor.Sprout.Math.Properties.Resources.Abbreviation_MassUnit_Centigram;
                    }

                    break;

                case MassUnit.Gram:
                    value = Value;
                    if (showAbbreviation)
                    {
                        abbreviation = Alrinor.Sprout.Math.Properties.Resources.Abbreviation_MassUnit_Gram;
                    }

                    break;

                case MassUnit.Kilogram:
                    value = Kilograms;
                    if (showAbbreviation)
                    {
                        abbreviation = Alrinor.Sprout.Math.Properties.Resources.Abbreviation_MassUnit_Kilogram;
                    }

                    break;

                // Undefined and any unnamed MassUnit value are shown in grams with the gram
                // abbreviation instead of throwing.
                default:
                    value = Value;
                    if (showAbbreviation)
                    {
                        abbreviation = Alrinor.Sprout.Math.Properties.Resources.Abbreviation_MassUnit_Gram;
                    }

                    break;
            }

            // The abbreviation follows the number after a single space and is appended only when
            // showAbbreviation is true.
            return showAbbreviation ? (FastConvert.ToString(value, 0, precision, numberFormat) + " " + abbreviation) : (FastConvert.ToString(value, 0, precision, numberFormat));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// No NaN check is needed here, because a NaN gram value stays NaN after scaling.
        /// </summary>
        private double ToCentigrams()
        {
            return (double)(Value * 100);
        }

        private double ToKilograms()
        {
            return (double)(Value * 0.001);
        }

        /// <summary>
        /// massValue always holds grams. Unit only records the unit the number was given in, which
        /// ToString() later uses for display; for example 2 with Kilogram stores 2000 and Unit
        /// Kilogram.
        /// </summary>
        private void ToGrams(double value, MassUnit unit)
        {
            Unit = unit;
            massValue = ToValue(value, unit);
        }

        private double ToMilligrams()
        {
            return (double)(Value * 1000);
        }

        #endregion Private Methods
    }
}
