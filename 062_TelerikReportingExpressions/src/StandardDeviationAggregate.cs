/*
 * Returns the sample standard deviation by scaling the population variance by n/(n−1). For values
 * 1 and 3: 1·2/1 = 2, giving sqrt(2) ≈ 1.414.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    [AggregateFunction(Name = "StDev", Description="Estimates standard deviation based on a sample. The standard deviation is a measure of how widely values are dispersed from the average value (the mean).")]
    internal class StandardDeviationAggregate : StatAggregate
    {
        protected override object Calculate(int count, double sum2, double mean)
        {
            return count > 1 ? Math.Sqrt((sum2 / count - mean * mean) * count / (double)(count - 1)) : 0.0;
        }
    }
}
