/*
 * Keeps the first value it receives, even when that value is null, and ignores every later one.
 * Merge copies the other aggregate's value only when this one has none yet. The result therefore
 * depends on the order in which partial aggregates are merged.
 */
namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "First", Description = "Returns the first value from the specified expression.")]
    internal class FirstAggregate : AggregateFunctionBase
    {
        object value;
        /// <summary>
        /// Kept separate from value so that a null first value still counts as the first one.
        /// </summary>
        bool hasValue;

        private void SetValue(object value)
        {
            if (!this.hasValue)
            {
                this.value = value;
                hasValue = true;
            }
        }

        protected override void AccumulateOverride(object value)
        {
            SetValue(value);
        }

        #region IAggregateFunction Members

        public override object GetValue()
        {
            return this.value;
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            FirstAggregate first = (FirstAggregate)aggregateFunction;
            // An aggregate that never received a value has nothing to contribute.
            if (first.hasValue)
            {
                SetValue(first.value);
            }
        }

        #endregion
    }
}
