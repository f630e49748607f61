/*
 * Conversion functions exposed to expressions through the Function attribute; each takes any value
 * and converts it with System.Convert.
 */
using System;
using System.Globalization;

namespace Telerik.Reporting.Expressions
{
    internal static class ConversionFuncions
    {
        [Function(Category = "Conversion",
                  Description = "Converts an expression to Integer value.")]
        public static Object CInt(Object value)
        {
            // Null passes through as null; other values are converted using the current culture,
            // and conversion errors propagate unchanged.
            if (value == null)
                return null;
            return Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }

        [Function(Category = "Conversion",
                  Description = "Converts an expression to Double value.")]
        public static Object CDbl(Object value)
        {
            if (value == null)
                return null;
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        [Function(Category = "Conversion",
                Description = "Converts an expression to Boolean value.")]
        public static object CBool(Object value)
        {
            // Unlike the other conversions, there is no null check and no culture is passed:
            // Convert.ToBoolean turns null into false.
            try
            {
                return Convert.ToBoolean(value);
            }
            catch (Exception ex)//Cast exception is too generic to return.
            {
                // Any conversion failure, such as the string "yes", is rethrown as an
                // InvalidExpressionException that names the value and the target type Boolean.
                throw InvalidExpressionException.DatavalueConvertion(value, typeof(Boolean), ex);
            }
        }

        [Function(Category = "Conversion",
                Description = "Converts an expression to Date value.")]
        public static Object CDate(Object value)
        {
            if (value == null)
                return null;
            return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        [Function(Category = "Conversion",
                    Description = "Converts an expression to string value.")]
        public static string CStr(Object value)
        {
            // As with the numeric and date conversions, null stays null and does not become an
            // empty string.
            if ( value == null )
            {
                return null;
            }
            return Convert.ToString( value, CultureInfo.CurrentCulture );
        }
    }
}
