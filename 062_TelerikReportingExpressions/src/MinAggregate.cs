namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "Min", Description = "Returns the minimum value from all non-null values of the specified expression.")]
    internal class MinAggregate : CompareAggregate
    {
        /// <summary>
        /// Replaces the kept value when Compare reports it greater than the new one.
        /// </summary>
        protected override void ApplyCompareAggregate(object data)
        {
            if (this.Compare(this.result, data) > 0)
            {
                this.result = data;
            }
        }    
    }
}
