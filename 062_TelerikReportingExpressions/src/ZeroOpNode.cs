/*
 * Wraps an operator that takes no operands. Eval calls its Func as a ZeroFunc on every evaluation,
 * while IsConst reports true. Two nodes are equal when their operators compare equal with ==.
 */
using System;
namespace Telerik.Reporting.Expressions
{
	internal class ZeroOpNode : ExpressionNode
	{
		private Operator op;

		public override bool IsConst
		{
			get
			{
				return true;
			}
		}

		public ZeroOpNode(Operator op)
		{
			this.op = op;
		}

		public override object Eval(object row, object context)
		{
			return ((Operator.ZeroFunc)op.Func)();
		}

		public override string ToString()
		{
			return "ZeroOp: " + op;
		}

		protected override bool EqualsOverride(object obj)
		{
			ZeroOpNode zeroOpNode = (ZeroOpNode)obj;
			return this.op == zeroOpNode.op;
		}

		protected override int GetHashCodeOverride()
		{
			return 391 + this.op.GetHashCode();
		}
	}
}
