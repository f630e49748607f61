/*
 * Walks an expression tree with the reporting expression visitor and throws
 * InvalidExpressionException as soon as it reaches an aggregate function node.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System; using Telerik.Reporting;
    using Telerik.Reporting.Expressions;
    using Telerik.Reporting.Processing.Expressions;

    class CalculatedFieldExpressionValidator : ReportingExpressionVisitor
    {
        public void Validate(ExpressionNode exp)
        {
            this.Visit(exp);
        }

        protected override ExpressionNode VisitAggregateNode(AggregateNode func)
        {
            throw new InvalidExpressionException("Calculated fields should not contain aggregate functions");
        }
    }
}
