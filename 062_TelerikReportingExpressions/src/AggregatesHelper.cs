/*
 * Picks the storage type that aggregates such as Min and Max use to compare values. SqlDecimal,
 * SqlMoney and Decimal pass through unchanged, while other numeric kinds are widened to one type
 * per family: integers to Int64, SQL integers to SqlInt64 and floats to Double.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    internal static class AggregatesHelper
    {
        public static StorageType ResolveType(object data)
        {
            StorageType type = DataStorageHelper.GetStorageType(data.GetType());

            // The decimal and money types keep their own type. A null data already throws
            // NullReferenceException at GetType above.
            if( type != StorageType.SqlDecimal &&
                type != StorageType.SqlMoney &&
                type != StorageType.Decimal )
            {
                if(ExpressionNode.IsUnsignedSql(type))
                    type = StorageType.UInt64;
                
                // all integer types to Int64
                if(ExpressionNode.IsInteger(type))
                    type = StorageType.Int64;
                else
                    if(ExpressionNode.IsIntegerSql(type))
                    type = StorageType.SqlInt64;
                else
                    if(ExpressionNode.IsFloat(type))
                        type = StorageType.Double;
            }
            return type;
        }
    }
}
