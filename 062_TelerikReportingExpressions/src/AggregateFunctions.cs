/*
 * Implements the Count, CountDistinct, LeafNumber and Sum aggregates behind IAggregateFunction.
 * The expected order is Init, then Accumulate once per row with that row's argument array, then
 * optionally Merge to fold in another instance of the same class, and finally GetValue.
 * AggregateFunctionBase checks that each call carries exactly one argument and drops nulls, so
 * Count, CountDistinct and Sum only ever see non-null data. SumAggregate picks its adding routine
 * from the first value it receives and keeps that routine, with the running sum, from then on.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Base for single-argument aggregates: the attribute declares the one expression parameter
    /// that Accumulate enforces, and subclasses supply only the per-value step, the merge and the
    /// result.
    /// </summary>
    [AggregateFunctionParameter(
        Name = "expression", 
        Description = "The expression on which to perform the aggregation", 
        PropertyType = typeof(object))]
    internal abstract class AggregateFunctionBase : IAggregateFunction
    {
        /// <summary>
        /// Empty by default. CountDistinctAggregate creates its dictionary here, so for that class
        /// Init has to run before the first Accumulate or Merge.
        /// </summary>
        public virtual void Init()
        {
        }

        public void Accumulate(object[] values)
        {
            // A null array or any length other than one throws ArgumentException before any state
            // changes, e.g. an array of two values fails here.
            if (values == null || values.Length != 1)
            {
                throw new ArgumentException("Aggregate function expects 1 argument.");
            }
            object value = values[0];
            // Nulls are skipped, so they add nothing to counts or sums: Count over 5, null, 7
            // gives 2.
            if (value != null)
            {
                this.AccumulateOverride(value);
            }
        }

        public abstract object GetValue();

        public abstract void Merge(IAggregateFunction aggregateFunction);

        protected abstract void AccumulateOverride(object value);
    }

    [AggregateFunction(
        Name = "Count", 
        Description = "Returns a count of the values from the specified expression.", 
        ReturnType = typeof(int))]
    internal class CountAggregate : AggregateFunctionBase
    {
        /// <summary>
        /// Starts at the field default of 0, so Count works without any Init.
        /// </summary>
        private int count;

        protected override void AccumulateOverride(object value)
        {
            count ++;
        }

        public override object GetValue()
        {
            return this.count;
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            // The cast throws InvalidCastException if the other aggregate is not a CountAggregate;
            // merging counts of 2 and 3 gives 5.
            var countAggregate = (CountAggregate)aggregateFunction;
            count += countAggregate.count;
        }
    }

    [AggregateFunction(
       Name = "CountDistinct",
       Description = "Returns a count of the distinct values from the specified expression.",
       ReturnType = typeof(int))]
    internal class CountDistinctAggregate : AggregateFunctionBase
    {
        /// <summary>
        /// Used as a set: only the keys matter and every stored value is 1. Keys compare with the
        /// values' own Equals, so boxed int 1 and long 1 count as two distinct values.
        /// </summary>
        private Dictionary<object, int> distinctValues;

        public override void Init()
        {
            this.distinctValues = new Dictionary<object, int>();
        }

        protected override void AccumulateOverride(object value)
        {
            // Indexer assignment rather than Add, so a repeated value overwrites its entry instead
            // of throwing; accumulating a, b, a leaves two keys.
            this.distinctValues[value] = 1;
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            var aggregate = (CountDistinctAggregate)aggregateFunction;
            var values = aggregate.distinctValues;
            // Re-adding the other instance's keys forms the union: {1, 2} merged with {2, 3} gives
            // a count of 3.
            foreach (var key in values.Keys)
            {
                AccumulateOverride(key);
            }
        }

        public override object GetValue()
        {
            return this.distinctValues.Count;
        }
    }

    /// <summary>
    /// Hidden from the visible function list. It ignores accumulated values and counts Merge calls
    /// instead, so GetValue returns how many times Merge has been called on this instance.
    /// </summary>
    [AggregateFunction(Name = "LeafNumber", Description = "", IsVisible = false)]
    internal class LeafNumberAggregate : IAggregateFunction
    {
        public const string Name = "LeafNumber";

        private int rowNumber;

        public void Init()
        {
        }

        public void Accumulate(object[] result)
        {
        }

        public void Merge(IAggregateFunction aggregateFunction)
        {
            rowNumber++;
        }

        public object GetValue()
        {
            return rowNumber;
        }
    }

    [AggregateFunction(Name = "Sum", Description = "Returns a sum of the values of the specified expression.")]
    internal class SumAggregate : AggregateFunctionBase
    {
        /// <summary>
        /// Shared signature of the adders below: takes the running sum and a new value and returns
        /// the new boxed sum.
        /// </summary>
        public delegate object OperatorDelegate(object value1, object value2);

        /// <summary>
        /// Stays null until the first value is added, so GetValue returns null for empty or
        /// all-null input.
        /// </summary>
        private object sum;
        /// <summary>
        /// Null until the first Add; its being set is what marks the type and seed as already
        /// chosen.
        /// </summary>
        private OperatorDelegate addOperator;
        private StorageType type;

        public StorageType Type
        {
            get
            {
                return this.type;
            }
        }

        protected override void AccumulateOverride(object data)
        {
            this.Add(data);
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            var sumAggregate = (SumAggregate)aggregateFunction;

            if (sumAggregate.sum != null)
            {
                this.Add(sumAggregate.sum);
            }
        }

        public override object GetValue()
        {
            return this.sum;
        }

        private void Add(object data)
        {
            // First call only: fixes the type from this value and seeds the sum with the matching
            // zero. E.g. a first value of 2.5 selects Double with seed 0, giving 2.5; a following
            // int 3 is converted, giving 5.5.
            if (this.addOperator == null)
            {
                type = ResolveAddType(data);
                this.addOperator = ResolveAddOperator(this.Type, out this.sum);
            }

            this.sum = addOperator(this.sum, data);
        }

        /// <summary>
        /// Maps a value to the type its sum is kept in. SqlByte goes to SqlInt64, and Char and the
        /// integers narrower than 32 bits widen to Int32, so bytes 200 and 100 sum to Int32 300
        /// rather than overflowing a byte. Any other type keeps what AggregatesHelper.ResolveType
        /// reports.
        /// </summary>
        public static StorageType ResolveAddType(object data)
        {
            StorageType storageType = AggregatesHelper.ResolveType(data);
            if (data is SqlByte)
            {
                return StorageType.SqlInt64;
            }

            switch (storageType)
            {
                case StorageType.Char:
                case StorageType.SByte:
                case StorageType.Byte:
                case StorageType.Int16:
                case StorageType.UInt16:
                    return StorageType.Int32;
                default:
                    return storageType;
            }
        }

        /// <summary>
        /// Returns the adder for the type and sets intValue to the starting sum. Integer and
        /// floating types keep the boxed int 0, which their Convert-based adders turn into the
        /// right type; TimeSpan, string and SQL types get a seed of their own type because their
        /// adders cast directly. Any type not listed throws a type mismatch.
        /// </summary>
        public static OperatorDelegate ResolveAddOperator(StorageType type, out object intValue)
        {
            intValue = 0;

            switch (type)
            {
                case StorageType.Int32:
                    return AddInt32;
                case StorageType.UInt32:
                    return AddUInt32;
                case StorageType.Int64:
                    return AddInt64;
                case StorageType.UInt64:
                    return AddUInt64;
                case StorageType.Single:
                    return AddSingle;
                case StorageType.Double:
                    return AddDouble;
                case StorageType.Decimal:
                    return AddDecimal;
                case StorageType.TimeSpan:
                    intValue = new TimeSpan(0);
                    return AddTimeSpan;
                case StorageType.String:
                    intValue = string.Empty;
                    return AddString;

                case StorageType.SqlByte:
                    intValue = new SqlByte(0);
                    return AddSqlByte;
                case StorageType.SqlDecimal:
                    intValue = new SqlDecimal(0);
                    return AddSqlDecimal;
                case StorageType.SqlDouble:
                    intValue = new SqlDouble(0d);
                    return AddSqlDouble;
                case StorageType.SqlInt16:
                    intValue = new SqlInt16(0);
                    return AddSqlInt16;
                case StorageType.SqlInt32:
                    intValue = new SqlInt32(0);
                    return AddSqlInt32;
                case StorageType.SqlInt64:
                    intValue = new SqlInt64(0L);
                    return AddSqlInt64;
                case StorageType.SqlMoney:
                    intValue = new SqlMoney(0m);
                    return AddSqlMoney;
                case StorageType.SqlSingle:
                    intValue = new SqlSingle(0f);
                    return AddSqlSingle;
                case StorageType.SqlString:
                    intValue = new SqlString(string.Empty);
                    return AddSqlString;

                default:
                    throw InvalidExpressionException.TypeMismatch("Add");
            }
        }

        private static object AddInt32(object value1, object value2)
        {
            return Convert.ToInt32(value1) + Convert.ToInt32(value2);
        }

        private static object AddUInt32(object value1, object value2)
        {
            return Convert.ToUInt32(value1) + Convert.ToUInt32(value2);
        }

        private static object AddInt64(object value1, object value2)
        {
            return Convert.ToInt64(value1) + Convert.ToInt64(value2);
        }

        private static object AddUInt64(object value1, object value2)
        {
            return Convert.ToUInt64(value1) + Convert.ToUInt64(value2);
        }

        private static object AddSingle(object value1, object value2)
        {
            return Convert.ToSingle(value1) + Convert.ToSingle(value2);
        }

        private static object AddDouble(object value1, object value2)
        {
            return Convert.ToDouble(value1) + Convert.ToDouble(value2);
        }

        private static object AddDecimal(object value1, object value2)
        {
            return Convert.ToDecimal(value1) + Convert.ToDecimal(value2);
        }

        /// <summary>
        /// Direct casts: a later value that is not a TimeSpan throws InvalidCastException.
        /// </summary>
        private static object AddTimeSpan(object value1, object value2)
        {
            return (TimeSpan)value1 + (TimeSpan)value2;
        }

        private static object AddString(object value1, object value2)
        {
            // Concatenates in accumulation order, e.g. "a" then "b" gives "ab".
            return Convert.ToString(value1) + Convert.ToString(value2);
        }

        // sql types

        private static object AddSqlByte(object value1, object value2)
        {
            return (SqlByte)value1 + ((SqlByte)value2);
        }

        private static object AddSqlDecimal(object value1, object value2)
        {
            return (SqlDecimal)value1 + ((SqlDecimal)value2);
        }

        private static object AddSqlDouble(object value1, object value2)
        {
            return (SqlDouble)value1 + ((SqlDouble)value2);
        }

        private static object AddSqlInt16(object value1, object value2)
        {
            return (SqlInt16)value1 + ((SqlInt16)value2);
        }

        private static object AddSqlInt32(object value1, object value2)
        {
            return (SqlInt32)value1 + ((SqlInt32)value2);
        }

        private static object AddSqlInt64(object value1, object value2)
        {
            // Goes through SqlConvert.ConvertToSqlInt64 instead of a cast; this is the adder that
            // ResolveAddType routes SqlByte input to.
            return SqlConvert.ConvertToSqlInt64(value1) + SqlConvert.ConvertToSqlInt64(value2);
        }

        private static object AddSqlMoney(object value1, object value2)
        {
            return (SqlMoney)value1 + ((SqlMoney)value2);
        }

        private static object AddSqlSingle(object value1, object value2)
        {
            return (SqlSingle)value1 + ((SqlSingle)value2);
        }

        private static object AddSqlString(object value1, object value2)
        {
            return (SqlString)value1 + ((SqlString)value2);
        }
    }
}
