using System;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Defines the methods for calculation of the running aggregate values.
    /// </summary>
    internal interface ISupportsRunningAggregates
    {
        /// <summary>
        /// Gets the aggregate value.
        /// </summary>
        /// <param name="parentObject">The parent Node Object.</param>
        /// <param name="expression">The expression.</param>
        object GetRunningAggregateValue(object parentObject, ExpressionNode expression);
    }
}
