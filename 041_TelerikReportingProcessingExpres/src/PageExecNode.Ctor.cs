using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal partial class PageExecNode
    {
        /// <summary>
        /// PageExec(itemName, aggregate): the two arguments, in this order, are what ItemName and
        /// Aggregate read back.
        /// </summary>
        public PageExecNode(ExpressionNode itemName, AggregateNode aggregate)
            : base(null, PageExecObject, new ExpressionNode[] { itemName, aggregate })
        {
        }

        public override bool IsConst
        {
            get { return false; }
        }
    }
}
