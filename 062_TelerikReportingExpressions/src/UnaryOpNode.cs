/*
 * Represents an expression-tree node that applies a unary operator to one operand subtree.
 * Evaluation hands the operand node to the operator's delegate, wrapped with the current row and
 * context, together with an OperatorContext built from the row, the node's culture and the
 * context. Equality and hashing depend only on the operator and the operand.
 */
namespace Telerik.Reporting.Expressions
{
    using System;

    internal class UnaryOpNode : ExpressionNode
    {
        private Operator op;

        private ExpressionNode right;

        public override bool IsConst
        {
            get
            {
                // Constness depends only on the operand.
                return this.right.IsConst;
            }
        }

        public Operator Op
        {
            get
            {
                return this.op;
            }
        }

        public ExpressionNode Right
        {
            get
            {
                return this.right;
            }
        }

        public UnaryOpNode(Operator op, ExpressionNode right)
        {
            this.op = op;
            this.right = right;
        }

        public override object Eval(object row, object context)
        {
            // The cast throws InvalidCastException if the operator's Func is not a UnaryFunc.
            var func = (Operator.UnaryFunc)this.op.Func;
            return func(new Operand(this.right, row, context), new OperatorContext(row, this.Culture, context));
        }

        public override string ToString()
        {
            return String.Format("UnaryOp: {0} ({1})", this.op.Name, this.right);
        }

        protected override bool EqualsOverride(object obj)
        {
            var other = (UnaryOpNode)obj;

            // Operators are compared by reference, and operands are compared structurally through
            // their own Equals.
            return this.op == other.op
                && object.Equals(this.right, other.right);
        }

        protected override int GetHashCodeOverride()
        {
            int hash = 17;

            hash = 23 * hash + this.op.GetHashCode();
            hash = 23 * hash + this.right.GetHashCode();

            return hash;
        }
    }
}
