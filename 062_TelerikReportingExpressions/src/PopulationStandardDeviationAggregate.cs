/*
 * Returns the population standard deviation, sqrt(sum2/n − mean²). For values 1 and 3: sum2=10,
 * n=2, mean=2, so 10/2 − 4 = 1, and sqrt(1) = 1.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "StDevP", Description = "Calculates standard deviation based on the entire population. The standard deviation is a measure of how widely values are dispersed from the average value (the mean).")]
    internal class PopulationStandardDeviationAggregate : StatAggregate
    {
        protected override object Calculate(int count, double sum2, double mean)
        {
            return count > 1 ? Math.Sqrt(sum2 / count - mean * mean) : 0.0;
        }
    }
}
