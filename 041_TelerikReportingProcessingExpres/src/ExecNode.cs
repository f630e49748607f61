/*
 * Evaluates an inner expression in a different data scope. Eval treats the row as
 * IHierarchicalData and resolves the scope's data context through the inherited EvalScope. It then
 * evaluates the expression against that scope while passing the original context along unchanged.
 */
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal class ExecNode : ScopeNode
    {
        public const string ExecFunc = "Exec";

        public ExecNode(string scope,
                        ExpressionNode expression)
            : base(scope, expression)
        {
        }

        public ExecNode(ExpressionNode scope,
                        ExpressionNode expression)
            : base(scope, expression)
        {
        }
        
        public override object Eval(object row, object context)
        {
            // A row that does not implement IHierarchicalData throws InvalidCastException here.
            IHierarchicalData data = (IHierarchicalData)row;

            object scopeDataContext = this.EvalScope(data, context);

            return this.Expression.Eval(scopeDataContext, context);
        }
    }
}
