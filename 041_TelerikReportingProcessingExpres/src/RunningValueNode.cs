using System;

using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Evaluates an expression as a running aggregate over the data scope named by Scope.
    /// </summary>
    internal class RunningValueNode : ScopeNode
    {
        /// <summary>
        /// Membership from built-in object RunningValue 
        /// </summary>
        public const string RunningValueFunc = "RunningValue";

        /// <summary>
        /// Initializes a new instance of a <see cref="RunningValueNode"/>.
        /// </summary>
        /// <param name="scope">Represents a name which identifies an <see cref="IHierarchicalData"/></param>
        /// <param name="expression">Represents value to evaluate in context of <see cref="IHierarchicalData"/> instance </param>
        public RunningValueNode(string scope, ExpressionNode expression):base(scope, expression)
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="RunningValueNode"/>.
        /// </summary>
        /// <param name="scopeExpression">Represents a name which identifies an <see cref="IHierarchicalData"/></param>
        /// <param name="expression">Represents value to evaluate in context of <see cref="IHierarchicalData"/> instance </param>
        public RunningValueNode(ExpressionNode scopeExpression, ExpressionNode expression):base(scopeExpression, expression)
        {
        }

        /// <summary>
        /// Evaluates an expression that is specified from child node for given context.
        /// </summary>
        /// <param name="row">The context for evaluation.</param>
        /// <returns>The evaluated value of the expression.</returns>
        public override object Eval(Object row, object context)
        {
            // The row must implement both IHierarchicalData and ISupportsRunningAggregates, or a
            // cast fails. The resolved scope is passed to the aggregate, while the call is made on
            // the original row.
            IHierarchicalData r = EvalScope((IHierarchicalData)row, context);
            
            return ((ISupportsRunningAggregates)row).GetRunningAggregateValue(r, this.Expression);
        }
    }
}
