/*
 * Represents an expression-tree node that applies a two-operand operator to a left and a right
 * child. Eval hands both children, each wrapped with the current row and context, to the
 * operator's function. Equality and hashing treat the node as a value, so trees with the same
 * structure compare equal.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    internal class BinaryOpNode : ExpressionNode
    {
        protected ExpressionNode left;
        protected ExpressionNode right;
        protected Operator op;

        public Operator Op
        {
            get
            {
                return this.op;
            }
        }

        public override bool IsConst
        {
            get
            {
                // Constant only when both children are constant.
                return this.left.IsConst && this.right.IsConst;
            }
        }

        public ExpressionNode Left
        {
            get
            {
                return this.left;
            }
        }

        public ExpressionNode Right
        {
            get
            {
                return this.right;
            }
        }

        public BinaryOpNode(Operator op, ExpressionNode left, ExpressionNode right)
        {
            this.op = op;
            this.left = left;
            this.right = right;
        }

        public override object Eval(object row, object context)
        {
            // The operator's Func must be a BinaryFunc; the children are passed as Operand
            // wrappers rather than as evaluated values, and the node's Culture goes into the
            // OperatorContext.
            return ((Operator.BinaryFunc)op.Func)
                (new Operand(left, row, context),
                 new Operand(right, row, context),
                 new OperatorContext(row, this.Culture, context));
        }

        public override String ToString()
        {
            return String.Format("BinaryOp {0} ({1}, {2})", op.Name, left, right);
        }

        protected override bool EqualsOverride(object obj)
        {
            BinaryOpNode node = (BinaryOpNode)obj;
            if (this.op == node.op)
            {
                if (object.Equals(this.left, node.left) && object.Equals(this.right, node.right))
                {
                    return true;
                }

                // For these four operators operand order does not matter, so a + b equals b + a;
                // any other operator needs the same order.
                if (this.op == Operator.Plus 
                    || this.op == Operator.Multiply
                    || this.op == Operator.EqualTo
                    || this.op == Operator.NotEqual)
                {
                    return object.Equals(this.left, node.right) && object.Equals(this.right, node.left);
                }
            }

            return false;
        }

        protected override int GetHashCodeOverride()
        {
            int hashCode = 17;

            hashCode = hashCode * 23 + this.op.GetHashCode();

            int leftHash = this.left.GetHashCode();
            int rightHash = this.right.GetHashCode();

            // Sorting the two child hashes for the same four operators keeps hashing consistent
            // with EqualsOverride: children hashing to 5 and 3 give the same result in either
            // order.
            if (this.op == Operator.Plus 
                || this.op == Operator.Multiply
                || this.op == Operator.EqualTo
                || this.op == Operator.NotEqual)
            {
                int min = Math.Min(leftHash, rightHash);
                int max = Math.Max(leftHash, rightHash);

                leftHash = min;
                rightHash = max;
            }

            hashCode = hashCode * 23 + leftHash;
            hashCode = hashCode * 23 + rightHash;

            return hashCode;
        }
    }
}
