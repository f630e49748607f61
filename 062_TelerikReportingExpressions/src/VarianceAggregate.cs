/*
 * Returns the sample variance, the population variance times n/(n−1). For values 1 and 3: (5 −
 * 4)·2/1 = 2.
 */
namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "Var", Description = "Estimates variance based on a sample")]
    internal class VarianceAggregate : StatAggregate
    {
        protected override object Calculate(int count, double sum2, double mean)
        {
            return count > 1 ? (sum2 / count - mean * mean) * count / (double)(count - 1) : 0.0;
        }
    }
}
