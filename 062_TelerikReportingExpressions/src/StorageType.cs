namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// The kind of storage a value has; numeric kinds keep the order Boolean, SByte ... Decimal
    /// that DataStorageHelper's range checks rely on.
    /// </summary>
    internal enum StorageType
    {
        Empty,
        Object,
        DBNull,
        Boolean,
        Char,
        SByte,
        Byte,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Single,
        Double,
        Decimal,
        DateTime,
        TimeSpan,
        String,
        Guid,
        ByteArray,
        CharArray,
        Type,
        SqlBinary,
        SqlBoolean,
        SqlByte,
        SqlBytes,
        SqlChars,
        SqlDateTime,
        SqlDecimal,
        SqlDouble,
        SqlGuid,
        SqlInt16,
        SqlInt32,
        SqlInt64,
        SqlMoney,
        SqlSingle,
        SqlString,
    }
}
