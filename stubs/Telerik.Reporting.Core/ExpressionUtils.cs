// Stand-in for the reporting engine's designer helpers for expression strings (Telerik.Reporting.ExpressionUtils) and names
// (Telerik.Reporting.Utils), as the table designer layout (036's TableLayout) uses them.
using System;
using System.Text.RegularExpressions;

namespace Telerik.Reporting
{
    internal static class ExpressionUtils
    {
        private static readonly Regex FieldReference = new Regex(@"^=\s*Fields\.(?<name>[A-Za-z_][A-Za-z0-9_]*|\[[^\]]+\])\s*$", RegexOptions.CultureInvariant);
        private static readonly Regex Aggregate = new Regex(@"^=\s*(Sum|Count|CountDistinct|Avg|Min|Max|First|Last|StDev|StDevP|Var|VarP|Median|AllValues|AllDistinctValues)\s*\(", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>An expression starts with '='; anything else is literal text.</summary>
        public static bool IsExpression(string value)
        {
            return value != null && value.TrimStart().StartsWith("=", StringComparison.Ordinal);
        }

        /// <summary>Whether the expression's outer call is an aggregate function (=Sum(...), =Count(...)...).</summary>
        public static bool IsAggregateExpression(string value)
        {
            return value != null && Aggregate.IsMatch(value.Trim());
        }

        /// <summary>The field name when the value is just "=Fields.Name"; null otherwise.</summary>
        public static string GetFieldReference(string value)
        {
            if (value == null)
            {
                return null;
            }

            Match match = FieldReference.Match(value.Trim());
            return match.Success ? match.Groups["name"].Value : null;
        }

        public static bool IsNumericType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }

    internal static class Utils
    {
        /// <summary>Splits a field name into words for a header label: "UnitPrice" and "unit_price" become "Unit Price".</summary>
        public static string SplitName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            string spaced = Regex.Replace(name.Replace('_', ' '), @"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
            spaced = Regex.Replace(spaced, @"\s+", " ").Trim();
            return spaced.Length > 0 ? char.ToUpperInvariant(spaced[0]) + spaced.Substring(1) : spaced;
        }
    }
}
