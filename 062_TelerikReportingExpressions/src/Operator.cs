/*
 * Defines the expression language's operators as shared singletons, each pairing a display name
 * and a parser priority with a delegate that evaluates operands. Evaluation goes from an
 * operator's delegate into the equality, ordering, membership or arithmetic helpers below. All of
 * these treat null and DBNull as missing values and classify values by their DataStorageHelper
 * storage types. Comparisons funnel into BinaryCompare, and numeric operators into Arithmetic,
 * which picks Int64, double or decimal math from the two operand types.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// An operator of the expression language: its name, the function that evaluates it and the
    /// binding priority the parser uses (higher binds tighter).
    /// </summary>
    internal sealed class Operator
    {
        public delegate object ZeroFunc();

        public delegate object UnaryFunc(Operand operand, OperatorContext context);

        public delegate object BinaryFunc(Operand left, Operand right, OperatorContext context);

        public delegate object TernaryFunc(Operand first, Operand second, Operand third, OperatorContext context);

        private readonly string name;
        /// <summary>
        /// Stored as the base Delegate type, so a caller must cast it to ZeroFunc, UnaryFunc,
        /// BinaryFunc or TernaryFunc by the operator's arity before invoking it.
        /// </summary>
        private readonly Delegate func;
        private readonly int priority;

        private Operator(string name, int priority, Delegate func)
        {
            this.name = name;
            this.priority = priority;
            this.func = func;
        }

        public string Name
        {
            get { return this.name; }
        }

        public Delegate Func
        {
            get { return this.func; }
        }

        public int Priority
        {
            get { return this.priority; }
        }

        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// Priorities run from Noop 0 through Or 1, And 2, Not 3, comparisons 4, + and - 5, and *,
        /// / and Mod 6, to Negative 7. So "a Or b And c" groups as "a Or (b And c)", and "1 + 2 *
        /// 3" groups as "1 + (2 * 3)".
        /// </summary>
        public static readonly Operator Noop = new Operator("Noop", 0, new UnaryFunc((a, c) => a.Value));
        public static readonly Operator Not = new Operator("Not", 3, new UnaryFunc((a, c) => !DataStorageHelper.ToBoolean(a.Value)));
        /// <summary>
        /// Negation is computed as 0 minus the operand through Arithmetic, so the result type
        /// follows the operand: -5 gives Int32 -5, -2.5 gives double -2.5, and a null operand gives
        /// null.
        /// </summary>
        public static readonly Operator Negative = new Operator("Negative", 7, new UnaryFunc((a, c) => Arithmetic("Negative", 0, a.Value, c, (x, y) => x - y, (x, y) => x - y, (x, y) => x - y)));

        /// <summary>
        /// Each side is converted with DataStorageHelper.ToBoolean, and the right side's Value is
        /// not read when the left side already decides the result.
        /// </summary>
        public static readonly Operator Or = new Operator("Or", 1, new BinaryFunc((a, b, c) => DataStorageHelper.ToBoolean(a.Value) || DataStorageHelper.ToBoolean(b.Value)));
        public static readonly Operator And = new Operator("And", 2, new BinaryFunc((a, b, c) => DataStorageHelper.ToBoolean(a.Value) && DataStorageHelper.ToBoolean(b.Value)));

        public static readonly Operator EqualTo = new Operator("=", 4, new BinaryFunc((a, b, c) => AreEqual(a.Value, b.Value, c.FormatProvider)));
        public static readonly Operator NotEqual = new Operator("<>", 4, new BinaryFunc((a, b, c) => !AreEqual(a.Value, b.Value, c.FormatProvider)));
        public static readonly Operator LessThen = new Operator("<", 4, new BinaryFunc((a, b, c) => Relation(a.Value, b.Value, c.FormatProvider, r => r < 0)));
        public static readonly Operator LessOrEqual = new Operator("<=", 4, new BinaryFunc((a, b, c) => Relation(a.Value, b.Value, c.FormatProvider, r => r <= 0)));
        public static readonly Operator GreaterThen = new Operator(">", 4, new BinaryFunc((a, b, c) => Relation(a.Value, b.Value, c.FormatProvider, r => r > 0)));
        public static readonly Operator GreaterOrEqual = new Operator(">=", 4, new BinaryFunc((a, b, c) => Relation(a.Value, b.Value, c.FormatProvider, r => r >= 0)));
        public static readonly Operator Like = new Operator("Like", 4, null);
        public static readonly Operator In = new Operator("In", 4, new BinaryFunc((a, b, c) => IsIn(a.Value, b.Value, c.FormatProvider)));

        public static readonly Operator Plus = new Operator("+", 5, new BinaryFunc((a, b, c) => Add(a.Value, b.Value, c)));
        public static readonly Operator Minus = new Operator("-", 5, new BinaryFunc((a, b, c) => Subtract(a.Value, b.Value, c)));
        /// <summary>
        /// Integer multiplication is checked, so an Int64 product past the Int64 range raises
        /// OverflowException instead of wrapping; decimal overflow also throws, while a double
        /// product goes to infinity.
        /// </summary>
        public static readonly Operator Multiply = new Operator("*", 6, new BinaryFunc((a, b, c) => Arithmetic("*", a.Value, b.Value, c, (x, y) => checked(x * y), (x, y) => x * y, (x, y) => x * y)));
        public static readonly Operator Divide = new Operator("/", 6, new BinaryFunc((a, b, c) => Arithmetic("/", ToDoubleIfIntegers(a.Value, b.Value), b.Value, c, (x, y) => x / y, (x, y) => x / y, (x, y) => x / y)));
        public static readonly Operator Modulo = new Operator("Mod", 6, new BinaryFunc((a, b, c) => Arithmetic("Mod", a.Value, b.Value, c, (x, y) => x % y, (x, y) => x % y, (x, y) => x % y)));

        /// <summary>
        /// Compares two values; the storage type and operator are those the caller compares for.
        /// Values of different kinds that cannot be compared throw a type mismatch.
        /// </summary>
        public static int BinaryCompare(object value1, object value2, StorageType type, Operator op, IFormatProvider culture)
        {
            // GetType is called unguarded, so callers screen out null and DBNull first, as
            // AreEqual and Relation do.
            StorageType type1 = DataStorageHelper.GetStorageType(value1.GetType());
            StorageType type2 = DataStorageHelper.GetStorageType(value2.GetType());

            if (DataStorageHelper.IsNumeric(type1) && DataStorageHelper.IsNumeric(type2))
            {
                // Integers compare as Int64 except UInt64, whose values above Int64.MaxValue would
                // not fit, so UInt64 falls through to the double or decimal comparison.
                if (DataStorageHelper.IsInteger(type1) && DataStorageHelper.IsInteger(type2)
                    && type1 != StorageType.UInt64 && type2 != StorageType.UInt64)
                {
                    return Convert.ToInt64(value1).CompareTo(Convert.ToInt64(value2));
                }

                // Any Single or Double makes both sides doubles, e.g. 3 against 3.0 gives 0; with
                // no float involved, mixed integers and decimals compare as decimal.
                if (type1 == StorageType.Single || type1 == StorageType.Double || type2 == StorageType.Single || type2 == StorageType.Double)
                {
                    return Convert.ToDouble(value1).CompareTo(Convert.ToDouble(value2));
                }

                return Convert.ToDecimal(value1).CompareTo(Convert.ToDecimal(value2));
            }

            // A string or char on either side turns both values into text, compared
            // case-sensitively under the culture. So 10 against "9" compares "10" with "9" and
            // comes out less; a provider that is not a CultureInfo means the current culture is
            // used.
            if (type1 == StorageType.String || type2 == StorageType.String || type1 == StorageType.Char || type2 == StorageType.Char)
            {
                CultureInfo cultureInfo = culture as CultureInfo ?? CultureInfo.CurrentCulture;
                return string.Compare(Convert.ToString(value1, culture), Convert.ToString(value2, culture), false, cultureInfo);
            }

            // Other values compare only when both have the same runtime type and that type
            // implements IComparable, as two DateTime values do; anything else is a type mismatch
            // named after op.
            if (value1.GetType() == value2.GetType() && value1 is IComparable)
            {
                return ((IComparable)value1).CompareTo(value2);
            }

            throw InvalidExpressionException.TypeMismatch(op.Name);
        }

        private static bool AreEqual(object left, object right, IFormatProvider culture)
        {
            if (IsNull(left) || IsNull(right))
            {
                // Null and DBNull count as the same missing value, so NULL = NULL is true and NULL
                // = 5 is false.
                return IsNull(left) && IsNull(right);
            }

            try
            {
                return BinaryCompare(left, right, StorageType.Empty, EqualTo, culture) == 0;
            }
            catch (InvalidExpressionException)
            {
                // Values that BinaryCompare cannot order are compared with Equals instead, so a
                // mismatch in = or <> yields a boolean rather than an InvalidExpressionException.
                return left.Equals(right);
            }
        }

        /// <summary>
        /// A null operand makes every ordering comparison false.
        /// </summary>
        private static bool Relation(object left, object right, IFormatProvider culture, Func<int, bool> test)
        {
            if (IsNull(left) || IsNull(right))
            {
                // So NULL < 5 and NULL >= 5 are both false, and a missing value never sorts first
                // or last.
                return false;
            }

            // test turns the sign into the answer, e.g. 3 > 5 compares to a negative number and r
            // > 0 gives false.
            return test(BinaryCompare(left, right, StorageType.Empty, LessThen, culture));
        }

        /// <summary>
        /// The right side is a list of values (or a single value); true when the left value equals
        /// one of them.
        /// </summary>
        private static bool IsIn(object value, object list, IFormatProvider culture)
        {
            IEnumerable items = list as IEnumerable;
            // A string is IEnumerable of chars, so it is excluded here and compared as one value:
            // "ab" In "ab" is true rather than a search among 'a' and 'b'.
            if (items == null || list is string)
            {
                return AreEqual(value, list, culture);
            }

            // Elements are compared in order with AreEqual and the first match ends the scan; an
            // empty list gives false.
            foreach (object item in items)
            {
                if (AreEqual(value, item, culture))
                {
                    return true;
                }
            }

            return false;
        }

        private static object Add(object left, object right, OperatorContext context)
        {
            // A string on either side makes + concatenate with the context's formatting, e.g.
            // "Total: " + 5 gives "Total: 5". A null or DBNull partner becomes empty text here
            // rather than making the result null.
            if (left is string || right is string)
            {
                return Convert.ToString(left, context.FormatProvider) + Convert.ToString(right, context.FormatProvider);
            }

            if (left is DateTime && right is TimeSpan)
            {
                return (DateTime)left + (TimeSpan)right;
            }

            if (left is TimeSpan && right is TimeSpan)
            {
                return (TimeSpan)left + (TimeSpan)right;
            }

            return Arithmetic("+", left, right, context, (x, y) => checked(x + y), (x, y) => x + y, (x, y) => x + y);
        }

        private static object Subtract(object left, object right, OperatorContext context)
        {
            // DateTime minus DateTime yields a TimeSpan, while DateTime minus TimeSpan yields a
            // DateTime.
            if (left is DateTime && right is DateTime)
            {
                return (DateTime)left - (DateTime)right;
            }

            if (left is DateTime && right is TimeSpan)
            {
                return (DateTime)left - (TimeSpan)right;
            }

            if (left is TimeSpan && right is TimeSpan)
            {
                return (TimeSpan)left - (TimeSpan)right;
            }

            return Arithmetic("-", left, right, context, (x, y) => checked(x - y), (x, y) => x - y, (x, y) => x - y);
        }

        /// <summary>
        /// Dividing two integers gives a fractional result, so the dividend becomes a double.
        /// </summary>
        private static object ToDoubleIfIntegers(object left, object right)
        {
            if (IsNull(left) || IsNull(right))
            {
                // Missing values pass through unchanged so that Arithmetic still returns null for
                // them.
                return left;
            }

            if (DataStorageHelper.IsInteger(DataStorageHelper.GetStorageType(left.GetType()))
                && DataStorageHelper.IsInteger(DataStorageHelper.GetStorageType(right.GetType())))
            {
                // Only the left value becomes a double; Arithmetic converts the integral right
                // side itself, e.g. 1 / 4 becomes 1.0 / 4 and gives 0.25.
                return Convert.ToDouble(left);
            }

            return left;
        }

        /// <summary>
        /// Numeric operation with the usual widening: a null operand gives null; integers compute
        /// as Int64 and come back as Int32 when both operands were at most Int32 and the result
        /// fits; a float operand makes the result a double, else a decimal operand a decimal.
        /// </summary>
        private static object Arithmetic(string name, object left, object right, OperatorContext context,
            Func<long, long, long> integer, Func<decimal, decimal, decimal> dec, Func<double, double, double> dbl)
        {
            // A missing operand gives a null result, so 5 + NULL and 5 * NULL are null.
            if (IsNull(left) || IsNull(right))
            {
                return null;
            }

            StorageType type1 = DataStorageHelper.GetStorageType(left.GetType());
            StorageType type2 = DataStorageHelper.GetStorageType(right.GetType());

            if (!DataStorageHelper.IsNumeric(type1) || !DataStorageHelper.IsNumeric(type2))
            {
                throw InvalidExpressionException.TypeMismatch(name);
            }

            if (DataStorageHelper.IsInteger(type1) && DataStorageHelper.IsInteger(type2))
            {
                // Both operands widen to Int64 before the delegate runs, so the checked delegates
                // throw only when a result leaves the Int64 range.
                long result = integer(Convert.ToInt64(left), Convert.ToInt64(right));
                // The type test uses the declared order of StorageType values. 2 + 3 with two
                // Int32 operands gives Int32 5, while int.MaxValue + 1 gives the Int64 2147483648
                // because that no longer fits.
                if (type1 <= StorageType.Int32 && type2 <= StorageType.Int32 && result >= int.MinValue && result <= int.MaxValue)
                {
                    return (int)result;
                }

                return result;
            }

            // A float on either side wins over decimal, so 1.5f + 2m computes as double 3.5; only
            // decimals mixed with integers or with decimals compute as decimal.
            if (type1 == StorageType.Single || type1 == StorageType.Double || type2 == StorageType.Single || type2 == StorageType.Double)
            {
                return dbl(Convert.ToDouble(left), Convert.ToDouble(right));
            }

            return dec(Convert.ToDecimal(left), Convert.ToDecimal(right));
        }

        private static bool IsNull(object value)
        {
            // DBNull.Value counts as missing just like null.
            return value == null || value is DBNull;
        }
    }
}
