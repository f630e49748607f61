/*
 * Provides runtime helpers for an expression engine: SQL-type conversion of boxed values, lazily
 * evaluated operands, text functions callable from expressions, reflection-built function
 * metadata, per-type property readers and aggregate wrappers. FunctionDefinitionFactory turns an
 * attributed static method, such as those in TextFunctions, into a FunctionDefinition by reading
 * its Function, Description, Example and Browsable attributes. The two IValueEvaluator classes
 * read a named property from any data object through ReflectionHelper. Each caches the resolved
 * getter per runtime type in its own dictionary, so one instance serves rows of mixed types.
 * AggregateFunctionProxy evaluates its argument nodes against each row and feeds the results to an
 * aggregate, which is initialised once and read at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Each method classifies the runtime type of a boxed value with
    /// DataStorageHelper.GetStorageType, picks the matching case and applies the SqlTypes cast
    /// operator for that source. Any storage type not listed in a method's switch ends in
    /// InvalidExpressionException.SqlConvertFailed naming both the source and target types.
    /// </summary>
    internal static class SqlConvert
    {
        public static System.Data.SqlTypes.SqlBinary ConvertToSqlBinary(object value)
        {
            // The value is dereferenced before any check, so a null argument raises
            // NullReferenceException here rather than the conversion exception; every method in
            // this class starts the same way.
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.SqlBinary:
                    return (System.Data.SqlTypes.SqlBinary)value;
                case StorageType.ByteArray:
                    // A byte[] must first be unboxed to its exact type so that the
                    // array-to-SqlBinary conversion operator is chosen.
                    return (System.Data.SqlTypes.SqlBinary)(byte[])value;
            }
            // Reached by falling out of the switch, so adding a case above is the only way to
            // widen what the method accepts.
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlBinary));
        }

        public static System.Data.SqlTypes.SqlBoolean ConvertToSqlBoolean(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.SqlBoolean:
                    return (System.Data.SqlTypes.SqlBoolean)value;
                case StorageType.Boolean:
                    return (System.Data.SqlTypes.SqlBoolean)(bool)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlBoolean));
        }

        public static System.Data.SqlTypes.SqlByte ConvertToSqlByte(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlByte)value;
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlByte)(byte)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlByte));
        }

        public static System.Data.SqlTypes.SqlBytes ConvertToSqlBytes(object value)
        {
            Type type = value.GetType();
            // Only an existing SqlBytes passes; a byte[] or SqlBinary is rejected rather than
            // wrapped.
            if (DataStorageHelper.GetStorageType(type) != StorageType.SqlBytes)
                throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlBytes));
            return (System.Data.SqlTypes.SqlBytes)value;
        }

        public static System.Data.SqlTypes.SqlChars ConvertToSqlChars(object value)
        {
            Type type = value.GetType();
            // Same exact-match rule as SqlBytes: a string or char[] is rejected rather than
            // converted.
            if (DataStorageHelper.GetStorageType(type) != StorageType.SqlChars)
                throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlChars));
            return (System.Data.SqlTypes.SqlChars)value;
        }

        public static System.Data.SqlTypes.SqlDateTime ConvertToSqlDateTime(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.SqlDateTime:
                    return (System.Data.SqlTypes.SqlDateTime)value;
                case StorageType.DateTime:
                    return (System.Data.SqlTypes.SqlDateTime)(DateTime)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlDateTime));
        }

        /// <summary>
        /// Integer sources are unboxed to their exact type and widened to long, which SqlDecimal
        /// converts without loss. Floating-point sources (Single, Double, SqlSingle, SqlDouble)
        /// have no case here and are rejected.
        /// </summary>
        public static System.Data.SqlTypes.SqlDecimal ConvertToSqlDecimal(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlDecimal)(long)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlDecimal)(long)(short)value;
                case StorageType.UInt16:
                    return (System.Data.SqlTypes.SqlDecimal)(long)(ushort)value;
                case StorageType.Int32:
                    return (System.Data.SqlTypes.SqlDecimal)(long)(int)value;
                case StorageType.UInt32:
                    return (System.Data.SqlTypes.SqlDecimal)(long)(uint)value;
                case StorageType.Int64:
                    return (System.Data.SqlTypes.SqlDecimal)(long)value;
                case StorageType.UInt64:
                    // ulong goes through decimal because its range exceeds long:
                    // 18446744073709551615 would wrap to -1 as a long but is held exactly as a
                    // decimal.
                    return (System.Data.SqlTypes.SqlDecimal)(decimal)(ulong)value;
                case StorageType.Decimal:
                    return (System.Data.SqlTypes.SqlDecimal)(decimal)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlDecimal)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlDecimal:
                    return (System.Data.SqlTypes.SqlDecimal)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlDecimal)(System.Data.SqlTypes.SqlInt16)value;
                case StorageType.SqlInt32:
                    return (System.Data.SqlTypes.SqlDecimal)(System.Data.SqlTypes.SqlInt32)value;
                case StorageType.SqlInt64:
                    return (System.Data.SqlTypes.SqlDecimal)(System.Data.SqlTypes.SqlInt64)value;
                case StorageType.SqlMoney:
                    return (System.Data.SqlTypes.SqlDecimal)(System.Data.SqlTypes.SqlMoney)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlDecimal));
        }

        /// <summary>
        /// Every numeric source is accepted, including 64-bit integers and decimals, so precision
        /// can be lost. For example ulong.MaxValue becomes about 1.8446744073709552E19, not the
        /// exact integer.
        /// </summary>
        public static System.Data.SqlTypes.SqlDouble ConvertToSqlDouble(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlDouble)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlDouble)(short)value;
                case StorageType.UInt16:
                    return (System.Data.SqlTypes.SqlDouble)(ushort)value;
                case StorageType.Int32:
                    return (System.Data.SqlTypes.SqlDouble)(int)value;
                case StorageType.UInt32:
                    return (System.Data.SqlTypes.SqlDouble)(uint)value;
                case StorageType.Int64:
                    return (System.Data.SqlTypes.SqlDouble)(long)value;
                case StorageType.UInt64:
                    return (System.Data.SqlTypes.SqlDouble)(ulong)value;
                case StorageType.Single:
                    return (System.Data.SqlTypes.SqlDouble)(float)value;
                case StorageType.Double:
                    return (System.Data.SqlTypes.SqlDouble)(double)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlDecimal:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlDecimal)value;
                case StorageType.SqlDouble:
                    return (System.Data.SqlTypes.SqlDouble)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlInt16)value;
                case StorageType.SqlInt32:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlInt32)value;
                case StorageType.SqlInt64:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlInt64)value;
                case StorageType.SqlMoney:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlMoney)value;
                case StorageType.SqlSingle:
                    return (System.Data.SqlTypes.SqlDouble)(System.Data.SqlTypes.SqlSingle)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlDouble));
        }

        public static System.Data.SqlTypes.SqlGuid ConvertToSqlGuid(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.SqlGuid:
                    return (System.Data.SqlTypes.SqlGuid)value;
                case StorageType.Guid:
                    return (System.Data.SqlTypes.SqlGuid)(Guid)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlGuid));
        }

        /// <summary>
        /// Only sources whose whole range fits in 16 signed bits are listed, so a UInt16 of 65535
        /// is rejected with the conversion exception instead of wrapping to a negative number.
        /// </summary>
        public static System.Data.SqlTypes.SqlInt16 ConvertToSqlInt16(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlInt16)(short)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlInt16)(short)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlInt16)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlInt16)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlInt16));
        }

        /// <summary>
        /// UInt16 is accepted because 65535 fits in an int, while UInt32 is not listed: a value
        /// such as 4000000000 would not fit and therefore fails the switch.
        /// </summary>
        public static System.Data.SqlTypes.SqlInt32 ConvertToSqlInt32(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlInt32)(int)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlInt32)(int)(short)value;
                case StorageType.UInt16:
                    return (System.Data.SqlTypes.SqlInt32)(int)(ushort)value;
                case StorageType.Int32:
                    return (System.Data.SqlTypes.SqlInt32)(int)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlInt32)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlInt32)(System.Data.SqlTypes.SqlInt16)value;
                case StorageType.SqlInt32:
                    return (System.Data.SqlTypes.SqlInt32)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlInt32));
        }

        /// <summary>
        /// UInt32 widens to long losslessly. UInt64 and the decimal and floating kinds have no
        /// case, so ulong.MaxValue is rejected rather than truncated.
        /// </summary>
        public static System.Data.SqlTypes.SqlInt64 ConvertToSqlInt64(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlInt64)(long)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlInt64)(long)(short)value;
                case StorageType.UInt16:
                    return (System.Data.SqlTypes.SqlInt64)(long)(ushort)value;
                case StorageType.Int32:
                    return (System.Data.SqlTypes.SqlInt64)(long)(int)value;
                case StorageType.UInt32:
                    return (System.Data.SqlTypes.SqlInt64)(long)(uint)value;
                case StorageType.Int64:
                    return (System.Data.SqlTypes.SqlInt64)(long)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlInt64)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlInt64)(System.Data.SqlTypes.SqlInt16)value;
                case StorageType.SqlInt32:
                    return (System.Data.SqlTypes.SqlInt64)(System.Data.SqlTypes.SqlInt32)value;
                case StorageType.SqlInt64:
                    return (System.Data.SqlTypes.SqlInt64)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlInt64));
        }

        /// <summary>
        /// Integers widen through long and ulong through decimal before reaching SqlMoney.
        /// SqlMoney's own conversion still enforces its range of roughly plus or minus 922
        /// trillion, so a long near long.MaxValue passes the switch but fails inside that
        /// conversion.
        /// </summary>
        public static System.Data.SqlTypes.SqlMoney ConvertToSqlMoney(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlMoney)(long)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlMoney)(long)(short)value;
                case StorageType.UInt16:
                    return (System.Data.SqlTypes.SqlMoney)(long)(ushort)value;
                case StorageType.Int32:
                    return (System.Data.SqlTypes.SqlMoney)(long)(int)value;
                case StorageType.UInt32:
                    return (System.Data.SqlTypes.SqlMoney)(long)(uint)value;
                case StorageType.Int64:
                    return (System.Data.SqlTypes.SqlMoney)(long)value;
                case StorageType.UInt64:
                    // Routed through decimal for the same reason as in ConvertToSqlDecimal: values
                    // above long.MaxValue would otherwise wrap.
                    return (System.Data.SqlTypes.SqlMoney)(decimal)(ulong)value;
                case StorageType.Decimal:
                    return (System.Data.SqlTypes.SqlMoney)(decimal)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlMoney)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlMoney)(System.Data.SqlTypes.SqlInt16)value;
                case StorageType.SqlInt32:
                    return (System.Data.SqlTypes.SqlMoney)(System.Data.SqlTypes.SqlInt32)value;
                case StorageType.SqlInt64:
                    return (System.Data.SqlTypes.SqlMoney)(System.Data.SqlTypes.SqlInt64)value;
                case StorageType.SqlMoney:
                    return (System.Data.SqlTypes.SqlMoney)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlMoney));
        }

        /// <summary>
        /// Accepts Single but not Double. Integer and decimal sources are rounded to 24 bits of
        /// mantissa, so an Int32 of 16777217 becomes 16777216.
        /// </summary>
        public static System.Data.SqlTypes.SqlSingle ConvertToSqlSingle(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.Byte:
                    return (System.Data.SqlTypes.SqlSingle)(byte)value;
                case StorageType.Int16:
                    return (System.Data.SqlTypes.SqlSingle)(short)value;
                case StorageType.UInt16:
                    return (System.Data.SqlTypes.SqlSingle)(ushort)value;
                case StorageType.Int32:
                    return (System.Data.SqlTypes.SqlSingle)(int)value;
                case StorageType.UInt32:
                    return (System.Data.SqlTypes.SqlSingle)(uint)value;
                case StorageType.Int64:
                    return (System.Data.SqlTypes.SqlSingle)(long)value;
                case StorageType.UInt64:
                    return (System.Data.SqlTypes.SqlSingle)(ulong)value;
                case StorageType.Single:
                    return (System.Data.SqlTypes.SqlSingle)(float)value;
                case StorageType.SqlByte:
                    return (System.Data.SqlTypes.SqlSingle)(System.Data.SqlTypes.SqlByte)value;
                case StorageType.SqlDecimal:
                    return (System.Data.SqlTypes.SqlSingle)(System.Data.SqlTypes.SqlDecimal)value;
                case StorageType.SqlInt16:
                    return (System.Data.SqlTypes.SqlSingle)(System.Data.SqlTypes.SqlInt16)value;
                case StorageType.SqlInt32:
                    return (System.Data.SqlTypes.SqlSingle)(System.Data.SqlTypes.SqlInt32)value;
                case StorageType.SqlInt64:
                    return (System.Data.SqlTypes.SqlSingle)(System.Data.SqlTypes.SqlInt64)value;
                case StorageType.SqlMoney:
                    return (System.Data.SqlTypes.SqlSingle)(System.Data.SqlTypes.SqlMoney)value;
                case StorageType.SqlSingle:
                    return (System.Data.SqlTypes.SqlSingle)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlSingle));
        }

        /// <summary>
        /// Only string and SqlString are accepted; numbers and other types are not formatted into
        /// text here.
        /// </summary>
        public static System.Data.SqlTypes.SqlString ConvertToSqlString(object value)
        {
            Type type = value.GetType();
            switch (DataStorageHelper.GetStorageType(type))
            {
                case StorageType.SqlString:
                    return (System.Data.SqlTypes.SqlString)value;
                case StorageType.String:
                    return (System.Data.SqlTypes.SqlString)(string)value;
            }
            throw InvalidExpressionException.SqlConvertFailed(type, typeof(System.Data.SqlTypes.SqlString));
        }
    }
}
namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Wraps an expression node together with the row and context it will be evaluated against, so
    /// an operator can hold an argument and evaluate it only when its Value is read.
    /// </summary>
    internal sealed class Operand
    {
        private ExpressionNode node;
        private object row;
        /// <summary>
        /// Cached result of evaluating node against row and expressionContext; null means either
        /// "not evaluated yet" or "evaluated to null".
        /// </summary>
        private object value;
        private object expressionContext;

        public object Value
        {
            get
            {
                // Because null doubles as the "not computed" marker, a node that evaluates to null
                // is evaluated again on every read of Value; any other result is computed once and
                // reused.
                if (value == null)
                {
                    value = node.Eval(row, expressionContext);
                }
                return value;
            }
        }

        /// <summary>
        /// Reports the node's own constancy without evaluating anything, so callers can test for
        /// constants without triggering Eval.
        /// </summary>
        public bool IsConst
        {
            get { return node.IsConst; }
        }

        public ExpressionNode Node
        {
            get
            {
                return node;
            }
        }

        /// <summary>
        /// No evaluation happens here; the node, row and context are only stored until Value is
        /// first read.
        /// </summary>
        public Operand(ExpressionNode node, object row, object expressionContext)
        {
            this.node = node;
            this.row = row;
            value = null;
            this.expressionContext = expressionContext;
        }
    }
}


namespace Telerik.Reporting.Expressions
{
    using System.ComponentModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Static text functions exposed to expressions. The Function, Example and Description
    /// attributes are what FunctionDefinitionFactory reads to build each function's category,
    /// description, examples and argument help. Null handling differs per method: some treat null
    /// text as empty, some return null, others dereference it directly.
    /// </summary>
    internal static class TextFunctions
    {
        [Example("=Substr(\"Telerik\", 0, 3) will return Tel")]
        [Function(
            Category = "Text",
            Description = "Retrieves a substring from a string. The substring starts at a specified character position and has a specified length."
        )]
        [Example("=Substr(\"Reporting\", 2, 6) will return portin")]
        public static string Substr(string text, [Description("The zero-based starting character position of a substring in this instance.")] int startIndex, [Description("The number of characters in the substring.")] int length)
        {
            // Null text is treated as empty, so the later bounds checks return an empty string
            // instead of throwing.
            if (text == null)
            {
                text = string.Empty;
            }

            // A negative length is clamped to zero, which produces an empty result for any valid
            // start.
            if (length < 0)
                length = 0;

            // A negative start counts back from the end. For "Telerik" with start -3 the start
            // becomes 7 - 3 = 4; a start of -10 clamps to 0 instead of going negative.
            if (startIndex < 0)
                startIndex = Math.Max(0, text.Length + startIndex);

            // A start at or past the end returns empty instead of letting Substring throw. For
            // empty text, Length - 1 is -1, so every start returns empty.
            if (startIndex > text.Length - 1)
                return string.Empty;

            // Clips the requested length to the end of the text. For "Reporting", 2, 6 the length
            // is min(8, 9) - 2 = 6, giving "portin"; with length 20 it would be min(22, 9) - 2 =
            // 7, giving "porting".
            length = Math.Min(startIndex + length, text.Length) - startIndex;

            return text.Substring(startIndex, length);
        }

        [Function(
            Category = "Text",
            Description = "Returns the index of the first occurrence of a string, within the specified text."
        )]
        [Example("=IndexOfSubstr(\"Telerik Reporting\", \"Reporting\") will return 8")]
        public static int IndexOfSubstr(string text, [Description("The string to seek.")] string substring)
        {
            if (text == null)
            {
                text = string.Empty;
            }
            // Uses the culture-sensitive String.IndexOf overload and returns -1 when the substring
            // is absent. A null substring throws ArgumentNullException even though a null text has
            // been replaced by empty.
            return text.IndexOf(substring, 0);
        }

        [Function(
            Category = "Text",
            Description = "Returns a new string in which a specified string is inserted at a specified index position in this instance."
        )]
        [Example("=Insert(\"ad\", 1, \"bc\") will return abcd")]
        public static string Insert(string text, [Description("The zero-based index position of the insertion.")] int startIndex, [Description("The string to insert.")] string stringToInsert)
        {
            if (text == null)
            {
                text = string.Empty;
            }
            // A startIndex below zero or above the text length makes String.Insert throw
            // ArgumentOutOfRangeException; unlike Substr, no clamping is applied.
            return text.Insert(startIndex, stringToInsert);
        }

        [Function(
            Category = "Text",
            Description = "Replaces the format item in a specified System.String with the text equivalent of the value of a specified System.Object instance."
        )]
        [Example("=Format(\"LineTotal: {0}\", Fields.LineTotal)")]
        public static string Format([Description("A composite format string.")] string format, [Description("The object to format.")] object value)
        {
            // The single value fills placeholder {0}. A format referring to {1} or higher throws
            // FormatException, and a null format throws ArgumentNullException.
            return string.Format(format, value);
        }

        [Function(
            Category = "Text",
            Description = "Removes all occurrences of white space characters from the beginning and end of this instance."
        )]
        public static string Trim(string text)
        {
            // Null text is not replaced by empty here, so a null argument throws
            // NullReferenceException; the same applies to TrimStart, TrimEnd, Replace and Len.
            return text.Trim();
        }

        [Function(
            Category = "Text",
            Description = "Removes all occurrences of white space characters from the beginning of this instance."
        )]
        public static string TrimStart(string text)
        {
            return text.TrimStart();
        }

        [Function(
            Category = "Text",
            Description = "Removes all occurrences of white space characters from the end of this instance."
        )]
        public static string TrimEnd(string text)
        {
            return text.TrimEnd();
        }

        [Example("=Replace(\"Terlik Reporting\", \"Terlik\", \"Telerik\") will return Telerik Reporting")]
        [Function(
            Category = "Text",
            Description = "Returns a new string in which all occurrences of a substring in the current string are replaced with another specified substring."
        )]
        public static string Replace(string text, [Description("The string to be replaced.")] string oldSubstring, [Description("The string to replace all occurrences of oldSubstring.")] string newSubstring)
        {
            // String.Replace replaces every occurrence; an empty oldSubstring throws
            // ArgumentException, and a null newSubstring removes the matches.
            return text.Replace(oldSubstring, newSubstring);
        }


        [Example("=Fields.Len(\"Telerik\") will return 7")]
        [Function(
            Category = "Text",
            Description = "Gets the number of characters in a string."
        )]
        public static int Len(string text)
        {
            return text.Length;
        }

        [Function(
            Category = "Text",
            Description = "Returns a string array that contains the substrings in this instance that are delimited by the specified separator."
        )]
        public static string[] Split([Description("String that delimit the substrings in this string")] string separator, string text)
        {
            // The separator comes first and the text second. StringSplitOptions.None keeps empty
            // pieces, so Split(",", "a,,b") gives three elements: "a", "" and "b".
            return text.Split(new string[] { separator }, StringSplitOptions.None);
        }

        [Function(
            Category = "Text",
            Description = "Returns a string created by joining a number of substrings contained in an array."
        )]
        public static string Join([Description("The string to use as a separator. Separator is included in the returned string only if value has more than one element.")] string separator, [Description("An array that contains the elements to concatenate.")] object[] strings)
        {
            // Each element is formatted through "{0}", so null elements become empty strings and
            // non-strings use their ToString. Joining "-" over 1, null and "x" gives "1--x".
            List<string> list = new List<string>();
            foreach (object str in strings)
            {
                list.Add(string.Format("{0}", str));
            }
            return string.Join(separator, list.ToArray());
        }

        [Function(
            Category = "Text",
            Description = "Returns a string consisting of the specified number of spaces."
        )]
        public static string Space(int count)
        {
            // A negative count throws ArgumentOutOfRangeException from the string constructor;
            // zero gives an empty string.
            return new string(' ', count);
        }

        [Function(
            Category = "Text",
            Description = "Returns a copy of the specified string converted to uppercase."
        )]
        public static string ToUpper(string text)
        {
            if (text == null)
                return null;
            // Null passes through unchanged. Case mapping uses the current culture, so results for
            // some letters depend on the thread's culture; ToLower below behaves the same way.
            return text.ToUpper();
        }

        [Function(
            Category = "Text",
            Description = "Returns a copy of the specified string converted to lowercase."
        )]
        public static string ToLower(string text)
        {
            if (text == null)
                return null;
            return text.ToLower();
        }

        [Example("=StringCompare(\"Telerik\",\"Telerik\") will return 0")]
        [Function(
            Category = "Text",
            Description = "Compares two specified strings and returns an integer that indicates their relative position in the sort order."
        )]
        public static int StringCompare(string textA, string textB) {
            // Culture-sensitive comparison returning a negative, zero or positive integer. A null
            // string sorts before any non-null string, and two nulls compare equal.
            return string.Compare(textA,textB);
        }
    }
}


namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Builds function metadata from a method's reflection data. Each property has its own lookup
    /// with a fallback: FunctionAttribute first, then DescriptionAttribute or BrowsableAttribute
    /// where relevant, then the method or type itself.
    /// </summary>
    internal static class FunctionDefinitionFactory
    {
        private const string miscCategory = "Misc";
        /// <summary>
        /// Fallback category used when a method has no FunctionAttribute or its Category is null or
        /// empty.
        /// </summary>
        private const string defaultCategory = "Misc";

        /// <summary>
        /// Every field is computed independently from the same MethodInfo, and the MethodInfo
        /// itself is kept so the definition can later be invoked.
        /// </summary>
        public static FunctionDefinition FromMethodInfo(MethodInfo methodInfo)
        {
            FunctionDefinition functionDefinition = new FunctionDefinition()
            {
                Name = GetName(methodInfo),
                Category = GetCategory(methodInfo),
                Namespace = GetNamespace(methodInfo),
                Description = GetDescription(methodInfo),
                IsVisible = IsVisible(methodInfo),
                Arguments = GetArguments(methodInfo),
                ReturnType = methodInfo.ReturnType,
                Examples = GetExamples(methodInfo),
                MethodInfo = methodInfo
            };

            return functionDefinition;
        }

        internal static IFunctionArgumentMetadata[] GetArguments(MethodInfo methodInfo)
        {
            // Produces one metadata entry per parameter, in declaration order; a parameterless
            // method yields an empty array rather than null.
            ParameterInfo[] parameterInfoCollection = methodInfo.GetParameters();

            IFunctionArgumentMetadata[] arguments = new IFunctionArgumentMetadata[parameterInfoCollection.Length];

            for (int i = 0; i < arguments.Length; ++i)
            {
                arguments[i] = CreateArgumentMetadata(parameterInfoCollection[i]);
            }

            return arguments;
        }

        internal static IFunctionArgumentMetadata CreateArgumentMetadata(ParameterInfo parameterInfo)
        {
            // The parameter's name and declared type are taken directly; only the description
            // comes from an attribute.
            IFunctionArgumentMetadata metadata =
                new FunctionArgumentMetadata()
                {
                    Name = parameterInfo.Name,
                    Type = parameterInfo.ParameterType,
                    Description = GetDescription(parameterInfo)
                };

            return metadata;
        }

        /// <summary>
        /// Returns empty rather than null when the parameter has no DescriptionAttribute, so
        /// callers can display it without a null check.
        /// </summary>
        internal static string GetDescription(ParameterInfo parameterInfo)
        {
            DescriptionAttribute descriptionAttribute = Get<DescriptionAttribute>(parameterInfo);
            if (descriptionAttribute != null)
            {
                return descriptionAttribute.Description;
            }

            return string.Empty;
        }

        /// <summary>
        /// A FunctionAttribute with a null or empty Category falls back to the default, so an
        /// explicit empty category cannot be set.
        /// </summary>
        internal static string GetCategory(MemberInfo methodInfo)
        {
            FunctionAttribute functionAttribute = Get<FunctionAttribute>(methodInfo);
            if (functionAttribute != null)
            {
                var functionCategory = functionAttribute.Category;
                if (!string.IsNullOrEmpty(functionCategory))
                {
                    return functionCategory;
                }
            }

            return defaultCategory;
        }

        /// <summary>
        /// Unlike the name and category lookups, this checks only for null, so a FunctionAttribute
        /// Namespace of "" is returned as the empty namespace instead of falling back to the type
        /// name.
        /// </summary>
        internal static string GetNamespace(MemberInfo methodInfo)
        {
            FunctionAttribute functionAttribute = Get<FunctionAttribute>(methodInfo);
            if (functionAttribute != null)
            {
                string existingNamespace = functionAttribute.Namespace;
                if (existingNamespace != null)
                {
                    return existingNamespace;
                }
            }

            // ReflectedType is the type the MethodInfo was obtained through. For a method of
            // nested class Inner inside Outer in namespace N, FullName is "N.Outer+Inner" and
            // becomes "N.Outer.Inner".
            Type reflectedType = methodInfo.ReflectedType;
            string fullName = reflectedType.FullName;
            if (reflectedType.IsNested)
            {
                // The nested class names use '+' as a separator instead of '.'.
                // '+' Is not allowed to prefix the identifier.
                fullName = fullName.Replace("+", ".");
            }

            return fullName;
        }

        /// <summary>
        /// Falls back to the CLR method name when the attribute is missing or its Name is null or
        /// empty, so Substr above is published as "Substr".
        /// </summary>
        internal static string GetName(MemberInfo methodInfo)
        {
            FunctionAttribute functionAttribute = Get<FunctionAttribute>(methodInfo);
            if (functionAttribute != null)
            {
                var functionName = functionAttribute.Name;
                if (!string.IsNullOrEmpty(functionName))
                {
                    return functionName;
                }
            }
            return methodInfo.Name;
        }

        /// <summary>
        /// Lookup order: a non-empty FunctionAttribute description, then a non-empty
        /// DescriptionAttribute, then empty string.
        /// </summary>
        internal static string GetDescription(MethodInfo methodInfo)
        {
            FunctionAttribute functionAttribute = Get<FunctionAttribute>(methodInfo);
            if (functionAttribute != null)
            {
                var functionDescription = functionAttribute.Description;
                if (!string.IsNullOrEmpty(functionDescription))
                {
                    return functionDescription;
                }
            }

            DescriptionAttribute descriptionAttribute = Get<DescriptionAttribute>(methodInfo);
            if (descriptionAttribute != null)
            {
                string description = descriptionAttribute.Description;
                if (!string.IsNullOrEmpty(description))
                {
                    return description;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// One string per ExampleAttribute, in the order reflection returns them; a method without
        /// examples gets an empty array, since GetCustomAttributes returns an empty array rather
        /// than null.
        /// </summary>
        internal static string[] GetExamples(MemberInfo memberInfo)
        {
            Attribute[] attributes = Attribute.GetCustomAttributes(memberInfo, typeof(ExampleAttribute));
            if (attributes != null)
            {
                string[] exampleList = new string[attributes.Length];
                for (int index = 0; index < exampleList.Length; index++)
                {
                    ExampleAttribute attribute = (ExampleAttribute)attributes[index];
                    exampleList[index] = attribute.Text;
                }
                return exampleList;
            }

            return null;
        }

        /// <summary>
        /// A FunctionAttribute decides alone: when present, its IsVisible wins even if a
        /// BrowsableAttribute says otherwise.
        /// </summary>
        internal static bool IsVisible(MemberInfo memberInfo)
        {
            FunctionAttribute functionAttribute = Get<FunctionAttribute>(memberInfo);
            if (functionAttribute != null)
            {
                return functionAttribute.IsVisible;
            }
            BrowsableAttribute browsableAttribute = Get<BrowsableAttribute>(memberInfo);

            if (browsableAttribute != null)
            {
                return browsableAttribute.Browsable;
            }

            // Without member-level attributes, a Browsable(false) on the type hides all its
            // methods; with no attribute anywhere the function is visible.
            BrowsableAttribute browsableTypeAttribute = Get<BrowsableAttribute>(memberInfo.ReflectedType);

            return browsableTypeAttribute == null ||
                   browsableTypeAttribute.Browsable;
        }

        /// <summary>
        /// Attribute.GetCustomAttribute searches inherited attributes and returns null when none is
        /// found. It throws AmbiguousMatchException if more than one attribute of the type is
        /// applied.
        /// </summary>
        private static TAttribute Get<TAttribute>(MemberInfo info)
           where TAttribute : Attribute
        {
            return (TAttribute)Attribute.GetCustomAttribute(info, typeof(TAttribute));
        }

        private static TAttribute Get<TAttribute>(ParameterInfo info)
           where TAttribute : Attribute
        {
            return (TAttribute)Attribute.GetCustomAttribute(info, typeof(TAttribute));
        }
    }
}


namespace Telerik.Reporting.Expressions {
    /// <summary>
    /// Reads one named property from arbitrary objects through IL-compiled getter delegates, which
    /// avoids reflection's per-call cost once a type has been seen.
    /// </summary>
    internal class FullTrustValueEvaluator : IValueEvaluator
    {
        private readonly string propertyName;
        /// <summary>
        /// Maps each runtime type seen to its compiled getter, or to null when the type has no
        /// matching property; it lives as long as this evaluator instance.
        /// </summary>
        private readonly Dictionary<Type, ReflectionHelper.Func> properties = new Dictionary<Type, ReflectionHelper.Func>();

        public FullTrustValueEvaluator(string propertyName)
        {
            this.propertyName = propertyName;
        }

        bool IValueEvaluator.TryGetValue(object data, out object value)
        {
            // The lookup key is the runtime type, not the declared one, so rows of different
            // classes each get their own getter; a null data throws NullReferenceException here.
            Type type = data.GetType();
            ReflectionHelper.Func getter = null;
            if (!this.properties.TryGetValue(type, out getter))
            {
                // A null result is cached too, so a type lacking the property is resolved only
                // once and later calls go straight to returning false.
                this.properties[type] = getter = ReflectionHelper.CreatePropertyGetDelegate(type, this.propertyName);
            }

            // False signals "no such property" to the caller, which is distinct from a property
            // that exists and returns null.
            if (getter != null)
            {
                value = getter(data);
                return true;
            }

            value = null;
            return false;
        }
    }
}
namespace Telerik.Reporting.Expressions {
    /// <summary>
    /// Same contract as FullTrustValueEvaluator but invokes the getter through MethodInfo.Invoke,
    /// so no dynamic IL is emitted.
    /// </summary>
    internal class MediumTrustValueEvaluator : IValueEvaluator
    {
        private readonly string propertyName;
        private readonly Dictionary<Type, MethodInfo> getMethodsDictionary = new Dictionary<Type, MethodInfo>();

        public MediumTrustValueEvaluator(string propertyName)
        {
            this.propertyName = propertyName;
        }

        bool IValueEvaluator.TryGetValue(object data, out object value)
        {
            Type type = data.GetType();
            MethodInfo getterMethodInfo = null;
            if (!this.getMethodsDictionary.TryGetValue(type, out getterMethodInfo))
            {
                // Caches the public getter, or null when the property is missing or has no public
                // get accessor; either null case makes every later call for that type return
                // false.
                this.getMethodsDictionary[type] = getterMethodInfo = ReflectionHelper.GetMethodInfo(type, this.propertyName);
            }

            if (null != getterMethodInfo)
            {
                // Reflection boxes value-type results and wraps any exception thrown by the getter
                // in TargetInvocationException.
                value = getterMethodInfo.Invoke(data, null);
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }
    }
}
namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Resolves properties by case-insensitive name up the base-type chain and turns their getters
    /// into object-to-object delegates for the value evaluators.
    /// </summary>
    internal static class ReflectionHelper
    {
        /// <summary>
        /// Untyped getter signature: takes the boxed instance and returns the boxed property value.
        /// </summary>
        public delegate object Func(object arg);

        public static PropertyInfo GetPropertyInfo(Type type, string propertyName)
        {
            // DeclaredOnly restricts each lookup to one level, so the recursion below finds the
            // most-derived declaration first. With IgnoreCase, "name" matches "Name"; two
            // properties on one type differing only by case make GetProperty throw
            // AmbiguousMatchException.
            PropertyInfo propInfo = type.GetProperty(
                                           propertyName,
                                           BindingFlags.DeclaredOnly | 
                                           BindingFlags.Public | 
                                           BindingFlags.Instance | 
                                           BindingFlags.GetProperty | 
                                           BindingFlags.IgnoreCase);

            // Walks up until a declaring type is found or the chain ends at a type with no base,
            // where null is returned.
            if (propInfo == null && type.BaseType != null)
            {
                return GetPropertyInfo(type.BaseType, propertyName);
            }
            else
            {
                return propInfo;
            }
        }

        public static MethodInfo GetMethodInfo(Type type, string propertyName)
        {
            PropertyInfo propInfo = GetPropertyInfo(type, propertyName);

            if (propInfo == null)
                return null;

            // GetGetMethod without arguments returns only a public getter, so a property with a
            // non-public or missing get accessor yields null.
            return propInfo.GetGetMethod();
        }

        public static Func CreatePropertyGetDelegate(Type type, string propertyName)
        {
            PropertyInfo propInfo = GetPropertyInfo(type, propertyName);
            if (propInfo == null)
                return null;

            MethodInfo getMethodInfo = propInfo.GetGetMethod();
            // The dynamic method takes and returns object and is attached to the property's
            // module; skipVisibility set to true lets it call getters of non-public types.
            DynamicMethod method = new DynamicMethod(
              "Get_" + propertyName,
              typeof(object),
              new Type[] { typeof(object) },
              propInfo.Module,
              true);

            ILGenerator generator = method.GetILGenerator();

            // Loads the boxed instance. For a struct declaring type, Unbox turns it into a pointer
            // to the boxed copy, which the getter call needs as its this argument.
            generator.Emit(OpCodes.Ldarg_0);
            if (propInfo.DeclaringType.IsValueType)
                generator.Emit(OpCodes.Unbox, propInfo.DeclaringType);
            // Callvirt also handles the unboxed struct pointer for a non-virtual getter. For a
            // struct Point with an int X, the sequence is: load the box, unbox to Point, call
            // get_X, giving an int.
            generator.EmitCall(OpCodes.Callvirt, getMethodInfo, null);

            // Value-type results are boxed so the delegate's object return type holds; in the
            // Point example the int X becomes a boxed int.
            if (propInfo.PropertyType.IsValueType)
                generator.Emit(OpCodes.Box, propInfo.PropertyType);

            generator.Emit(OpCodes.Ret);

            // Compiling happens once per type in FullTrustValueEvaluator's cache, after which each
            // call is a plain delegate invocation.
            return (Func)method.CreateDelegate(typeof(Func));
        }

    }
}

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Owns one aggregate function instance and the argument expressions that feed it. The expected
    /// order is construction (which calls Init), Accumulate for each row, optional Merge of partial
    /// results, then GetValue.
    /// </summary>
    internal class AggregateFunctionProxy : IAggregateFunctionProxy
    {
        private readonly IAggregateFunction aggregateFunction;
        private readonly IList<ExpressionNode> arguments;
        public IAggregateFunction AggregateFunction
        {
            get { return aggregateFunction; }
        }

        public AggregateFunctionProxy(Type aggregateFunctionType, IList<ExpressionNode> arguments)
        {
            // The aggregate type must implement IAggregateFunction and have a public parameterless
            // constructor, or Activator.CreateInstance throws.
            this.aggregateFunction = (IAggregateFunction)Activator.CreateInstance(aggregateFunctionType);
            // Init runs exactly once, here, so a proxy starts in its empty state and is never
            // reset by the proxy itself.
            this.aggregateFunction.Init();
            this.arguments = arguments;
        }


        public void Accumulate(object data, object context)
        {
            // A null argument list is treated as no arguments, so parameterless aggregates still
            // receive an empty array on each row.
            int argumentsCount = this.arguments != null ? this.arguments.Count : 0;
            object[] args = new object[argumentsCount];
            for (int i = 0; i < argumentsCount; ++i)
            {
                // Each argument node is evaluated against the current row and context, in list
                // order; for Sum(Fields.Amount) one row yields a one-element array holding that
                // row's amount.
                args[i] = this.arguments[i].Eval(data, context);
            }
            // The array is freshly allocated per row, so the aggregate may keep a reference to it
            // without later rows overwriting it.
            this.aggregateFunction.Accumulate(args);
        }

        public void Merge(IAggregateFunctionProxy aggregateFunctionProxy)
        {
            // Folds the other proxy's partial result into this one; the other proxy's own
            // arguments play no part.
            this.aggregateFunction.Merge(aggregateFunctionProxy.AggregateFunction);
        }

        public object GetValue()
        {
            // Delegates to the aggregate, so the result reflects every row accumulated and proxy
            // merged so far.
            return this.aggregateFunction.GetValue();
        }
    }
}
