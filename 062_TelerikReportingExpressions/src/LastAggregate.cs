/*
 * Keeps the most recent value. Accumulate overwrites the value every time, even with null, while
 * Merge takes the other aggregate's value only when it is not null.
 */
namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "Last", Description = "Returns the last value from the specified expression.")]
    internal class LastAggregate : AggregateFunctionBase
    {
        private object last;
		
        protected override void AccumulateOverride(object value)
        {
            this.last=value;
        }

        #region IAggregateFunction Members
		
        public override object GetValue()
        {
            return this.last;
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            LastAggregate last=(LastAggregate)aggregateFunction;
            // A null last value in the other aggregate never clears this one's value.
            if ( last.last != null )
            {
                this.last = last.last;
            }
        }
		
        #endregion
    }
}
