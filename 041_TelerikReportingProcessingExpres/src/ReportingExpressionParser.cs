/*
 * Parses expression text through the shared parser, supplying the singleton post-processor factory
 * instance.
 */
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal static class ReportingExpressionParser
    {
        public static ExpressionNode Parse(string expression)
        {
            return ExpressionParser.Parse(expression, ExpressionTreePostProcessorFactory.Instance);
        }
    }
}
