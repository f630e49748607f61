/*
 * Returns the population variance, sum2/n − mean². For values 1 and 3: 10/2 − 2² = 1.
 */
namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "VarP",Description="Calculates variance based on the entire population ")]
    internal class PopulationVarianceAggregate : StatAggregate
    {
        protected override object Calculate(int count, double sum2, double mean)
        {
            return count > 1 ? (sum2 / count - mean * mean) : 0.0;
        }
    }
}
