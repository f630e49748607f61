/*
 * Maps an OLE DB type code to the CLR type that represents its values, returning null for Empty
 * and for any code not listed. Callers must therefore handle a null result.
 */
using System;
using System.Data.OleDb;

namespace Telerik.Reporting.Processing.Data.SqlServer
{
    static class OleDbHelper
    {
        public static Type OleDbType2ClrType(OleDbType oleDbType)
        {
            switch (oleDbType)
            {
                // Empty has no CLR counterpart.
                case OleDbType.Empty:
                    return null;
                case OleDbType.SmallInt:
                    return typeof(Int16);
                case OleDbType.Integer:
                    return typeof(Int32);
                case OleDbType.Single:
                    return typeof(Single);
                case OleDbType.Double:
                    return typeof(Double);
                // Currency, Decimal, Numeric and VarNumeric all map to decimal.
                case OleDbType.Currency:
                    return typeof(Decimal);
                case OleDbType.Date:
                    return typeof(DateTime);
                // Every character code, from BSTR and Char through LongVarWChar, maps to string
                // regardless of width or encoding.
                case OleDbType.BSTR:
                    return typeof(String);
                // IDispatch, Variant, IUnknown and PropVariant can hold values of any kind, so
                // they map to object.
                case OleDbType.IDispatch:
                    return typeof(Object);
                case OleDbType.Error:
                    return typeof(Exception);
                case OleDbType.Boolean:
                    return typeof(Boolean);
                case OleDbType.Variant:
                    return typeof(Object);
                case OleDbType.IUnknown:
                    return typeof(Object);
                case OleDbType.Decimal:
                    return typeof(Decimal);
                // TinyInt maps to signed sbyte and UnsignedTinyInt to byte; the other unsigned
                // codes map to UInt16, UInt32 and UInt64.
                case OleDbType.TinyInt:
                    return typeof(SByte);
                case OleDbType.UnsignedTinyInt:
                    return typeof(Byte);
                case OleDbType.UnsignedSmallInt:
                    return typeof(UInt16);
                case OleDbType.UnsignedInt:
                    return typeof(UInt32);
                case OleDbType.BigInt:
                    return typeof(Int64);
                case OleDbType.UnsignedBigInt:
                    return typeof(UInt64);
                // Date, Filetime, DBDate and DBTimeStamp all map to DateTime; only DBTime maps to
                // TimeSpan.
                case OleDbType.Filetime:
                    return typeof(DateTime);
                // Binary, VarBinary and LongVarBinary all map to byte[].
                case OleDbType.Binary:
                    return typeof(Byte[]);
                case OleDbType.Char:
                    return typeof(String);
                case OleDbType.WChar:
                    return typeof(String);
                case OleDbType.Numeric:
                    return typeof(Decimal);
                case OleDbType.DBDate:
                    return typeof(DateTime);
                case OleDbType.DBTime:
                    return typeof(TimeSpan);
                case OleDbType.DBTimeStamp:
                    return typeof(DateTime);
                case OleDbType.PropVariant:
                    return typeof(Object);
                case OleDbType.VarNumeric:
                    return typeof(Decimal);
                case OleDbType.Guid:
                    return typeof(Guid);
                case OleDbType.VarChar:
                    return typeof(String);
                case OleDbType.LongVarChar:
                    return typeof(String);
                case OleDbType.VarWChar:
                    return typeof(String);
                case OleDbType.LongVarWChar:
                    return typeof(String);
                case OleDbType.VarBinary:
                    return typeof(Byte[]);
                case OleDbType.LongVarBinary:
                    return typeof(Byte[]);
                // Unlisted codes end up with the same null result as Empty.
                default:
                    break;
            }
            return null;
        }
    }
}
