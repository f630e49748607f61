/*
 * An expression-tree node for a call to a registered aggregate function, which it evaluates over a
 * group of rows. The function metadata is looked up by name when the node is built. Each
 * evaluation creates a new function instance through AggregateFunctionProxy, feeds it every value
 * of the group and returns its result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace Telerik.Reporting.Expressions
{
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Hide from GUI")]
    internal class AggregateNode : FunctionNodeBase
    {
        private AggregateFunctionInfo info;
        /// <summary>
        ///   Checks there is aggregate function with the specified name.
        /// </summary>
        public static bool IsAggregate(string name)
        {
            return AggregateFunctionFactory.Instance.Contains(name);
        }
        public AggregateNode(string name)
            : this(name, (IList<ExpressionNode>)null)
        {
        }
        public AggregateNode(string name, ExpressionNode arg)
            : this(name, new ExpressionNode[] { arg })
        {
        }
        public AggregateNode(string name, IList<ExpressionNode> args)
            : base(null, name, args)
        {
            // An unknown name fails at construction with an undefined-function error, so every
            // node that exists holds non-null metadata.
            if ((this.info = AggregateFunctionFactory.Instance.Find(name)) == null)
                throw InvalidExpressionException.UndefinedFunction(name);
        }
        public override bool IsConst
        {
            get
            {
                // Never constant, because the value depends on the group of rows it is evaluated
                // against.
                return false;
            }
        }
        public IAggregateFunctionProxy CreateAggregateFunction()
        {
            return new AggregateFunctionProxy(this.info.Type, this.Arguments);
        }
        public override object Eval(object row, object context)
        {
            IDataAggregate dataAggregate = row as IDataAggregate;
            if (dataAggregate != null)
            {
            	// A new proxy is created on each call, so accumulated values do not carry over
            	// between groups; a row that is not an IDataAggregate yields null.
            	IAggregateFunctionProxy function = this.CreateAggregateFunction();
            	foreach (object val in dataAggregate.GetData())
            	{
            		function.Accumulate(val, context);
            	}
            	return function.GetValue();
            }
            return null;
        }
    }
}
