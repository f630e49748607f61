/*
 * Base for the variance and standard-deviation aggregates. Each value is fed into inner Count, Sum
 * and sum-of-squares aggregates, and Merge combines each pair with its counterpart. GetValue
 * converts the totals to double, derives the mean, and passes count, sum of squares and mean to
 * the subclass's Calculate. With fewer than two counted values it returns 0.0 without calling
 * Calculate.
 */
using System;
using System.Data.SqlTypes;

namespace Telerik.Reporting.Expressions
{
    internal abstract class StatAggregate : AggregateFunctionBase
    {
        IAggregateFunction countAgg = new CountAggregate();
        IAggregateFunction sumAgg = new SumAggregate();
        IAggregateFunction sum2Agg = new Sum2Aggregate();

        protected abstract object Calculate(int count, double sum2, double mean);
		
        protected override void AccumulateOverride(object value)
        {
            // The same one-element array is shared by all three inner aggregates.
            object[] data = new object[1] { value };
            this.countAgg.Accumulate(data);
            this.sumAgg.Accumulate(data);
            this.sum2Agg.Accumulate(data);
        }

        #region IAggregateFunction Members

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            StatAggregate other = (StatAggregate)aggregateFunction;
            this.countAgg.Merge(other.countAgg);
            this.sumAgg.Merge(other.sumAgg);
            this.sum2Agg.Merge(other.sum2Agg);
        }

        public override object GetValue()
        {
            int n = Convert.ToInt32(this.countAgg.GetValue());
            // Zero or one counted value gives 0.0 instead of a division by n−1 or a meaningless
            // spread.
            if (n <= 1)
                return 0.0;
            double sum = Convert.ToDouble(this.sumAgg.GetValue());
            double sum2 = Convert.ToDouble(this.sum2Agg.GetValue());
            // n is at least 2 here, so this division is safe.
            double mean = sum / n;

            return this.Calculate(n, sum2, mean);
        }
        #endregion
    }
}
