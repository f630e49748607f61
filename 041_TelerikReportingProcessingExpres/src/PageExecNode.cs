/*
 * Evaluates an aggregate over the data collected for a named report item. It evaluates the
 * item-name argument to a string and fetches that item's accumulated data from the PageDataContext
 * in the context. It then evaluates the aggregate over that data.
 */
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal partial class PageExecNode : FunctionNodeBase
    {
        public const string PageExecObject = "PageExec";

        public ExpressionNode ItemName
        {
            get { return this.Arguments[0]; }
        }

        public AggregateNode Aggregate
        {
            get { return (AggregateNode)this.Arguments[1]; }
        }

        public override object Eval(object data, object context)
        {
            string itemName = this.ItemName.Eval(data, context) as string;
            // A name that evaluates to a non-string becomes null through the as cast and is
            // rejected the same way as a missing name.
            if (itemName == null)
            {
                throw new InvalidExpressionException("PageExec node expects valid Item name.");
            }

            PageDataContext pageContext = PageDataContext.GetPageContext(context);

            IDataAggregate pageExecData = pageContext.GetPageExecData(itemName);

            return this.Aggregate.Eval(pageExecData, context);
        }
    }
}
