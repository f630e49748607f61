/*
 * Implements the "Math" category of report expression functions as static methods that take and
 * return object. Most follow one path: a null argument yields null, ValidateNumericType rejects
 * non-numeric values with an error naming the function and the 1-based argument position, and the
 * value is converted to double and passed to System.Math. Abs, Round, Ceiling, Floor and Truncate
 * keep decimal input as decimal so it does not lose precision. Random takes no arguments and draws
 * from one generator shared by every caller.
 */
using System;
using System.ComponentModel;

namespace Telerik.Reporting.Expressions
{
    static class MathFunctions
    {
        [Function(Category = "Math", Description = "Returns the absolute value of a specified number.")]
        public static object Abs(object number)
        {
            // Null propagates: an expression over a missing value yields null rather than an
            // error.
            if (number == null)
            {
                return null;
            }

            // Abs does its own type check instead of calling ValidateNumericType, because it needs
            // the storage type to choose between the integer and floating branches.
            StorageType type = DataStorageHelper.GetStorageType(number.GetType());
            object result;

            if (DataStorageHelper.IsInteger(type))
            {
                // Unboxing with (int) succeeds only for a boxed int. Another integer type, such as
                // a boxed long -5, throws InvalidCastException and falls to the Int64 path, giving
                // 5L. Math.Abs(int.MinValue) throws OverflowException and ends up there too,
                // giving 2147483648L.
                try
                {
                    result = Math.Abs((int)number);
                }
                catch (Exception)
                {
                    // The result type follows the input, so Abs of a boxed int -5 returns int 5,
                    // while a value that fell through returns long.
                    result = Math.Abs(System.Convert.ToInt64(number));
                }
            }
            else if (DataStorageHelper.IsFloat(type))
            {
                try
                {
                    result = Math.Abs((decimal)number);
                }
                catch (Exception)
                {
                    result = Math.Abs(System.Convert.ToDouble(number));
                }
            }
            else
            {
                // Strings, dates and any other non-numeric storage types end here.
                throw InvalidExpressionException.ArgumentTypeNumeric("Abs", 1);
            }

            return result;
        }

        [Function(Category = "Math", Description = "Returns the cosine of the specified angle.")]
        public static object Cos([Description("An angle, measured in radians.")] object angle)
        {
            if (angle == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(angle, "Cos", 1);

            // The result is always a boxed double, whatever numeric type came in.
            return Math.Cos(System.Convert.ToDouble(angle));
        }

        [Function(Category = "Math", Description = "Returns the angle whose cosine is the specified number.")]
        public static object Acos([Description("A number representing a cosine, must be greater than or equal to -1, but less than or equal to 1. ")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Acos", 1);

            // Math.Acos returns NaN, not an exception, for input outside [-1, 1]. For example,
            // Acos(2) evaluates to NaN.
            return Math.Acos(System.Convert.ToDouble(number));
        }

        [Function(Category = "Math", Description = "Returns the hyperbolic cosine of the specified angle.")]
        public static object Cosh([Description("An angle, measured in radians.")] object angle)
        {
            if (angle == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(angle, "Cosh", 1);

            return Math.Cosh(System.Convert.ToDouble(angle));
        }

        [Function(Category = "Math", Description = "Returns the sine of the specified angle.")]
        public static object Sin([Description("An angle, measured in radians.")] object angle)
        {
            if (angle == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(angle, "Sin", 1);

            return Math.Sin(System.Convert.ToDouble(angle));
        }

        [Function(Category = "Math", Description = "Returns the angle whose sine is the specified number.")]
        public static object Asin([Description("A number representing a sine, must be greater than or equal to -1, but less than or equal to 1.")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Asin", 1);

            // Like Acos, input outside [-1, 1] gives NaN rather than an error.
            return Math.Asin(System.Convert.ToDouble(number));
        }

        [Function(Category = "Math", Description = "Returns the hyperbolic sine of the specified angle.")]
        public static object Sinh([Description("An angle, measured in radians.")] object angle)
        {
            if (angle == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(angle, "Sinh", 1);

            return Math.Sinh(System.Convert.ToDouble(angle));
        }

        [Function(Category = "Math", Description = "Returns the tangent of the specified angle.")]
        public static object Tan([Description("An angle, measured in radians.")] object angle)
        {
            if (angle == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(angle, "Tan", 1);

            return Math.Tan(System.Convert.ToDouble(angle));
        }

        [Function(Category = "Math", Description = "Returns the angle whose tangent is the specified number.")]
        public static object Atan([Description("A number representing a tangent.")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Atan", 1);

            return Math.Atan(System.Convert.ToDouble(number));
        }

        [Function(Category = "Math", Description = "Returns the hyperbolic tangent of the specified angle.")]
        public static object Tanh([Description("An angle, measured in radians.")] object angle)
        {
            if (angle == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(angle, "Tanh", 1);

            return Math.Tanh(System.Convert.ToDouble(angle));
        }

        [Function(Category = "Math", Description = "Returns the angle whose tangent is the quotient of two specified numbers.")]
        public static object Atan2([Description("The y coordinate of a point.")] object y, [Description("The x coordinate of a point.")] object x)
        {
            // If either coordinate is null, the result is null before either one is type-checked.
            if (x == null || y == null)
            {
                return null;
            }

            // The argument indexes follow the parameter order (y first, then x), so error messages
            // match how the function is written in an expression.
            MathFunctions.ValidateNumericType(y, "Atan2", 1);
            MathFunctions.ValidateNumericType(x, "Atan2", 2);

            return Math.Atan2(System.Convert.ToDouble(y), System.Convert.ToDouble(x));
        }

        [Function(Category = "Math", Description = "Produces the full product of two 32-bit numbers.")]
        public static object BigMul([Description("The first integer number to multiply.")] object a, [Description("The second integer number to multiply.")] object b)
        {
            if (a == null || b == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(a, "BigMul", 1);
            MathFunctions.ValidateNumericType(b, "BigMul", 2);

            // Both factors must fit in Int32 after conversion, or Convert.ToInt32 throws
            // OverflowException. Fractional values are rounded to even first, so 2.5 becomes 2.
            // The result is a long: 100000 × 100000 = 10000000000, which would overflow int.
            return Math.BigMul(System.Convert.ToInt32(a), System.Convert.ToInt32(b));
        }

        [Function(Category = "Math", Description = "Rounds a double-precision floating-point number to the nearest integer.")]
        public static object Round([Description("A number to be rounded.")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Round", 1);

            // The storage type is looked up again here, because validation only confirms the value
            // is numeric and does not return its type.
            StorageType type = DataStorageHelper.GetStorageType(number.GetType());

            if (type == StorageType.Decimal)
            {
                // Math.Round without a MidpointRounding argument rounds halves to even, so 2.5
                // becomes 2 and 3.5 becomes 4.
                return Math.Round(System.Convert.ToDecimal(number));
            }
            else
            {
                // Non-decimal input, including integers, comes back as a double. For example,
                // Round(7) returns 7.0 as a double.
                return Math.Round(System.Convert.ToDouble(number));
            }
        }

        [Function(Category = "Math", Description = "Returns the smallest integer greater than or equal to the specified double-precision floating-point number.")]
        public static object Ceiling([Description("A number.")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Ceiling", 1);

            StorageType type = DataStorageHelper.GetStorageType(number.GetType());

            if (type == StorageType.Decimal)
            {
                // Ceiling moves toward positive infinity, so -1.5 becomes -1.
                return Math.Ceiling(System.Convert.ToDecimal(number));
            }
            else
            {
                return Math.Ceiling(System.Convert.ToDouble(number));
            }
        }

        [Function(Category = "Math", Description = "Returns the largest integer less than or equal to the specified double-precision floating-point number.")]
        public static object Floor([Description("A number.")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Floor", 1);

            StorageType type = DataStorageHelper.GetStorageType(number.GetType());

            if (type == StorageType.Decimal)
            {
                // Floor moves toward negative infinity, so -1.5 becomes -2.
                return Math.Floor(System.Convert.ToDecimal(number));
            }
            else
            {
                return Math.Floor(System.Convert.ToDouble(number));
            }
        }

        [Function(Category = "Math", Description = "Calculates the integral part of a specified number.")]
        public static object Truncate([Description("A number.")] object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Truncate ", 1);

            StorageType type = DataStorageHelper.GetStorageType(number.GetType());

            if (type == StorageType.Decimal)
            {
                // Truncate drops the fraction toward zero, so -1.5 becomes -1 and 1.5 becomes 1.
                return Math.Truncate(System.Convert.ToDecimal(number));
            }
            else
            {
                return Math.Truncate(System.Convert.ToDouble(number));
            }
        }

        [Function(Category = "Math", Description = "Returns 'e' raised to the specified power.")]
        public static object Exp([Description("A number specifying a power.")] object power)
        {
            if (power == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(power, "Exp", 1);

            return Math.Exp(System.Convert.ToDouble(power));
        }

        [Function(Category = "Math", Description = "Returns the natural (base e) logarithm of a specified number.")]
        public static object Log([Description("A number whose logarithm is to be found.")]object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Log", 1);

            // Math.Log returns -Infinity for 0 and NaN for negative input, with no exception
            // thrown.
            return Math.Log(System.Convert.ToDouble(number));
        }

        [Function(Category = "Math", Description = "Returns the logarithm of a specified number in a specified base.")]
        public static object Log([Description("A number whose logarithm is to be found.")]object number, [Description("The base of the logarithm.")]object newBase)
        {
            if (number == null || newBase == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Log", 1);
            MathFunctions.ValidateNumericType(newBase, "Log", 2);

            // The base is the second argument, so Log(8, 2) evaluates to 3.
            return Math.Log(System.Convert.ToDouble(number), System.Convert.ToDouble(newBase));
        }

        [Function(Category = "Math", Description = "Returns the base 10 logarithm of a specified number.")]
        public static object Log10([Description("A number whose logarithm is to be found.")]object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Log10", 1);

            return Math.Log10(System.Convert.ToDouble(number));
        }

        [Function(Category = "Math", Description = "Returns a specified number raised to the specified power.")]
        public static object Pow([Description("A number to be raised to a power.")]object number, [Description("A number that specifies a power.")]object power)
        {
            if (number == null || power == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Pow", 1);
            MathFunctions.ValidateNumericType(power, "Pow", 2);

            // Even integer inputs give a double, so Pow(2, 10) returns 1024.0.
            return Math.Pow(System.Convert.ToDouble(number), System.Convert.ToDouble(power));
        }

        [Function(Category = "Math", Description = "Returns a value (-1, 0, 1) indicating the sign of a number.")]
        public static object Sign([Description("A signed number.")]object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Sign", 1);

            // The value goes through double so decimal and integer inputs share one path. The
            // result is an int: Sign(-3) gives -1. A NaN double makes Math.Sign throw
            // ArithmeticException.
            return Math.Sign(System.Convert.ToDouble(number));
        }

        [Function(Category = "Math", Description = "Returns the square root of a specified number.")]
        public static object Sqrt([Description("A number.")]object number)
        {
            if (number == null)
            {
                return null;
            }

            MathFunctions.ValidateNumericType(number, "Sqrt", 1);

            // A negative input gives NaN rather than an error.
            return Math.Sqrt(System.Convert.ToDouble(number));
        }

        /// <summary>
        /// A single instance is created with the type, so successive calls continue one sequence
        /// instead of each making a new generator.
        /// </summary>
        static readonly System.Random sharedRandom = new System.Random();

        [Function(Category = "Math", Description = "Returns a 32-bit signed integer greater than or equal to zero .")]
        public static object Random()
        {
            // One shared generator serves every call; access to it is serialized.
            lock (sharedRandom)
            {
                // Next() returns a value from 0 up to, but not including, Int32.MaxValue.
                return sharedRandom.Next();
            }
        }

        /// <summary>
        /// The caller must pass a non-null value, because value.GetType() would throw on null.
        /// Every caller checks for null first. The index is the 1-based argument position reported
        /// in the error.
        /// </summary>
        static void ValidateNumericType(object value, string functionName, int index)
        {
            StorageType type = DataStorageHelper.GetStorageType(value.GetType());

            if (!DataStorageHelper.IsNumeric(type))
            {
                throw InvalidExpressionException.ArgumentTypeNumeric(functionName, index);
            }
        }
    }
}
