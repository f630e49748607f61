using System;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Hidden helper for the statistics aggregates. Values 3 and 4 give 9 + 16 = 25.
    /// </summary>
    [AggregateFunction(IsVisible=false, Description="The sum of the squares")]
    internal class Sum2Aggregate : AggregateFunctionBase
    {
        double value;
		
        protected override void AccumulateOverride(object value)
        {
            // Every value is converted to double, so non-convertible input throws here.
            double input = Convert.ToDouble(value);
            this.value += input * input;
        }

        #region IAggregateFunction Members

        public override object GetValue()
        {
            return this.value;
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            Sum2Aggregate other = (Sum2Aggregate)aggregateFunction;
            this.value+= other.value;
        }

        #endregion
    }
}
