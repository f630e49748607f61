/*
 * Computes an average by feeding each value into inner Sum and Count aggregates and merging those
 * pairwise. GetValue divides the sum by the count using arithmetic that matches the sum's storage
 * type. For integer types this is integer division, so an Int32 sum of 7 over 2 values gives 3.
 * With a count of zero, the sum is returned undivided. A sum type with no case listed throws a
 * type-mismatch error.
 */
using System;
using System.Data.SqlTypes;

namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "Avg", Description = "Returns the average of all non-null values from the specified expression.")]
    internal class MeanAggregate : AggregateFunctionBase
    {
        SumAggregate sumAgg = new SumAggregate();
        CountAggregate countAgg = new CountAggregate();
		
        protected override void AccumulateOverride(object data)
        {
            // Each inner aggregate's Accumulate takes an argument array, so the value is wrapped
            // as a single-element array.
            this.countAgg.Accumulate(new object[] { data });
            this.sumAgg.Accumulate(new object[] { data });
        }

        #region IAggregateFunction Members

        /// <summary>
        /// Merging the inner aggregates separately keeps the sum and count consistent, so the
        /// average is computed once at the end.
        /// </summary>
        public override void Merge(IAggregateFunction aggregateFunction)
        {
            MeanAggregate mean = (MeanAggregate)aggregateFunction;
            this.countAgg.Merge(mean.countAgg);
            this.sumAgg.Merge(mean.sumAgg);
        }

        public override object GetValue()
        {
            object sum = this.sumAgg.GetValue();
            int count = Convert.ToInt32(this.countAgg.GetValue());
            // This avoids dividing by zero and returns whatever SumAggregate reports for no
            // values.
            if (count == 0) return sum;
            // The result type follows the sum's storage type, not the type of the individual
            // inputs.
            switch (sumAgg.Type)
            {
                case StorageType.Char:
                    // Char, SByte, Byte, Int16 and UInt16 are promoted to int, so these cases
                    // return an int average.
                    return Convert.ToChar(sum) / count;
                case StorageType.SByte:
                    return Convert.ToSByte(sum) / count;
                case StorageType.Byte:
                    return Convert.ToByte(sum) / count;
                case StorageType.Int16:
                    return Convert.ToInt16(sum) / count;
                case StorageType.UInt16:
                    return Convert.ToUInt16(sum) / count;
                case StorageType.Int32:
                    return Convert.ToInt32(sum) / count;
                case StorageType.UInt32:
                    // UInt32 is divided as long, so the result is a long.
                    return Convert.ToUInt32(sum) / (long)count;
                case StorageType.Int64:
                    return Convert.ToInt64(sum) / count;
                case StorageType.UInt64:
                    return Convert.ToUInt64(sum) / (ulong)count;
                case StorageType.Single:
                    return Convert.ToSingle(sum) / (float)count;
                case StorageType.Double:
                    return Convert.ToDouble(sum) / (double)count;
                case StorageType.Decimal:
                    return Convert.ToDecimal(sum) / (decimal)count;
                case StorageType.TimeSpan:
                    // Ticks are divided as integers. For example, 10 ticks over 3 values gives 3
                    // ticks.
                    return new TimeSpan(((TimeSpan)sum).Ticks / count);
                //SQL types
                case StorageType.SqlByte:
                    // SQL types divide with their own operators, so SQL null semantics and types
                    // are kept.
                    return ((SqlByte)sum) / ((SqlByte)(byte)count);
                case StorageType.SqlDecimal:
                    return ((SqlDecimal)sum) / ((SqlDecimal)(long)count);
                case StorageType.SqlDouble:
                    return ((SqlDouble)sum) / ((SqlDouble)(double)count);
                case StorageType.SqlInt16:
                    return ((SqlInt16)sum) / ((SqlInt16)(short)count);
                case StorageType.SqlInt32:
                    return ((SqlInt32)sum) / ((SqlInt32)count);
                case StorageType.SqlInt64:
                    return ((SqlInt64)sum) / ((SqlInt64)(long)count);
                case StorageType.SqlMoney:
                    return ((SqlMoney)sum) / ((SqlMoney)(long)count);
                case StorageType.SqlSingle:
                    return ((SqlSingle)sum) / ((SqlSingle)(float)count);
                default:
                    // This is reached for types such as strings or dates, which cannot be
                    // averaged.
                    throw InvalidExpressionException.TypeMismatch("Avg");
            }
        }

        #endregion
    }
}
