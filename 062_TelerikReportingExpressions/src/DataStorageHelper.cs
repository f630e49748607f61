/*
 * Turns a CLR type into a StorageType by exact lookup in a fixed table. Enums fall back to their
 * underlying integer type, and everything else becomes Object. The Is* predicates classify a
 * StorageType by comparison, and IsInteger relies on the order in which StorageType declares its
 * members. ToBoolean turns any value into a bool. Null and DBNull give false, and conversion
 * failures are wrapped in InvalidExpressionException.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Maps CLR types to their storage kind and answers the numeric-kind questions the operators,
    /// aggregates and functions ask.
    /// </summary>
    internal static class DataStorageHelper
    {
        /// <summary>
        /// Keys are exact types, so derived types and Nullable&lt;T&gt; are not found here and end
        /// up as Object.
        /// </summary>
        private static readonly Dictionary<Type, StorageType> storageTypes = new Dictionary<Type, StorageType>
        {
            { typeof(DBNull), StorageType.DBNull },
            { typeof(bool), StorageType.Boolean },
            { typeof(char), StorageType.Char },
            { typeof(sbyte), StorageType.SByte },
            { typeof(byte), StorageType.Byte },
            { typeof(short), StorageType.Int16 },
            { typeof(ushort), StorageType.UInt16 },
            { typeof(int), StorageType.Int32 },
            { typeof(uint), StorageType.UInt32 },
            { typeof(long), StorageType.Int64 },
            { typeof(ulong), StorageType.UInt64 },
            { typeof(float), StorageType.Single },
            { typeof(double), StorageType.Double },
            { typeof(decimal), StorageType.Decimal },
            { typeof(DateTime), StorageType.DateTime },
            { typeof(TimeSpan), StorageType.TimeSpan },
            { typeof(string), StorageType.String },
            { typeof(Guid), StorageType.Guid },
            { typeof(byte[]), StorageType.ByteArray },
            { typeof(char[]), StorageType.CharArray },
            { typeof(Type), StorageType.Type },
            { typeof(SqlBinary), StorageType.SqlBinary },
            { typeof(SqlBoolean), StorageType.SqlBoolean },
            { typeof(SqlByte), StorageType.SqlByte },
            { typeof(SqlBytes), StorageType.SqlBytes },
            { typeof(SqlChars), StorageType.SqlChars },
            { typeof(SqlDateTime), StorageType.SqlDateTime },
            { typeof(SqlDecimal), StorageType.SqlDecimal },
            { typeof(SqlDouble), StorageType.SqlDouble },
            { typeof(SqlGuid), StorageType.SqlGuid },
            { typeof(SqlInt16), StorageType.SqlInt16 },
            { typeof(SqlInt32), StorageType.SqlInt32 },
            { typeof(SqlInt64), StorageType.SqlInt64 },
            { typeof(SqlMoney), StorageType.SqlMoney },
            { typeof(SqlSingle), StorageType.SqlSingle },
            { typeof(SqlString), StorageType.SqlString },
        };

        public static StorageType GetStorageType(Type type)
        {
            StorageType storageType;
            // A null type makes TryGetValue throw ArgumentNullException.
            if (storageTypes.TryGetValue(type, out storageType))
            {
                return storageType;
            }

            // Enums are stored as their underlying integer type.
            if (type.IsEnum)
            {
                // For example, an enum declared ": byte" gives Byte, and an enum with no base type
                // gives Int32.
                return GetStorageType(Enum.GetUnderlyingType(type));
            }

            return StorageType.Object;
        }

        public static bool IsInteger(StorageType type)
        {
            // This is a range check, so it holds only while StorageType declares SByte through
            // UInt64 one after another; a member added inside that span would count as an integer.
            return type >= StorageType.SByte && type <= StorageType.UInt64;
        }

        public static bool IsFloat(StorageType type)
        {
            // Decimal counts as a float here, so IsNumeric covers it.
            return type == StorageType.Single || type == StorageType.Double || type == StorageType.Decimal;
        }

        public static bool IsNumeric(StorageType type)
        {
            // Char, Boolean and all Sql* kinds are not numeric, so SqlInt32 gives false.
            return IsInteger(type) || IsFloat(type);
        }

        public static bool IsSignedInteger(StorageType type)
        {
            // The unsigned kinds Byte, UInt16, UInt32 and UInt64 give false.
            return type == StorageType.SByte || type == StorageType.Int16 || type == StorageType.Int32 || type == StorageType.Int64;
        }

        /// <summary>
        /// Null and DBNull are false; booleans and SqlBoolean as they are; anything else goes
        /// through Convert, so "true" and 1 are true.
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (value == null || value is DBNull)
            {
                return false;
            }

            if (value is bool)
            {
                return (bool)value;
            }

            if (value is SqlBoolean)
            {
                // A SqlBoolean that is null has IsTrue false, so it gives false, as null does.
                return ((SqlBoolean)value).IsTrue;
            }

            try
            {
                // A string must read "True" or "False" in any case. A text such as "yes" throws,
                // and the failure is rethrown with the original exception inside.
                return Convert.ToBoolean(value);
            }
            catch (Exception ex)
            {
                throw InvalidExpressionException.DatavalueConvertion(value, typeof(bool), ex);
            }
        }
    }
}
