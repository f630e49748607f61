/*
 * Keeps the larger value by replacing the result whenever it compares below the new data.
 */
namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "Max", Description = "Returns the maximum value from all non-null values of the specified expression.")]
    internal class MaxAggregate : CompareAggregate
    {
        protected override void ApplyCompareAggregate(object data)
        {
            // On ties the earlier value stays.
            if (this.Compare(this.result, data) < 0)
            {
                this.result = data;
            }
        }
    }
}
