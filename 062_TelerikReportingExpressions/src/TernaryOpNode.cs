/*
 * Represents an expression-tree node whose operator takes three operands, held as a list. Eval
 * passes the first three operands, each wrapped with the current row and context, to the
 * operator's TernaryFunc. Equality and hashing compare the operator and the operands position by
 * position.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Expressions
{
    internal class TernaryOpNode : ExpressionNode
    {
        private IList<ExpressionNode> operands;
        private Operator @operator;

        public Operator Operator
        {
            get
            {
                return this.@operator;
            }
        }

        public IList<ExpressionNode> Operands
        {
            get
            {
                return this.operands;
            }
        }

        public override bool IsConst
        {
            get
            {
                // A null operand list counts as constant, as does an empty one.
                if (this.operands != null)
                {
                    foreach (ExpressionNode node in this.operands)
                    {
                        if (!node.IsConst)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Convenience overload that packs the three nodes into an array in the given order.
        /// </summary>
        public TernaryOpNode(Operator @operator, ExpressionNode op1, ExpressionNode op2, ExpressionNode op3)
            : this(@operator, new ExpressionNode[] { op1, op2, op3 })
        {
        }

        public TernaryOpNode(Operator @operator, IList<ExpressionNode> operands)
        {
            this.@operator = @operator;
            this.operands = operands;
        }

        public override object Eval(object row, object context)
        {
            // Indexes 0 to 2 directly, so the list needs at least three entries; any extra entries
            // are ignored here but still count for IsConst, Equals and hashing.
            return ((Operator.TernaryFunc)this.@operator.Func)
                (new Operand(operands[0], row, context),
                 new Operand(operands[1], row, context),
                 new Operand(operands[2], row, context),
                 new OperatorContext(row, this.Culture, context));
        }

        protected override bool EqualsOverride(object obj)
        {
            var otherNode = (TernaryOpNode)obj;

            if (this.@operator == otherNode.@operator)
            {
                // A null list counts as zero operands, so two nodes with null lists and the same
                // operator are equal.
                int operandsCount = this.operands != null ? this.operands.Count : 0;
                int otherOperandsCount = otherNode.operands != null ? otherNode.operands.Count : 0;

                if (operandsCount == otherOperandsCount)
                {
                    // Order matters here, unlike the commutative operators in BinaryOpNode: (a, b,
                    // c) and (b, a, c) are not equal.
                    for (int index = 0; index < operandsCount; index++)
                    {
                        if (!this.operands[index].Equals(otherNode.operands[index]))
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        protected override int GetHashCodeOverride()
        {
            int hashCode = 17;

            hashCode = hashCode * 23 + this.@operator.GetHashCode();

            int operandsCount = this.operands != null ? this.operands.Count : 0;

            // Combines the operand hashes in order, matching EqualsOverride; a null list hashes
            // only the operator.
            for (int index = 0; index < operandsCount; index++)
            {
                hashCode = hashCode * 23 + this.operands[index].GetHashCode();
            }

            return hashCode;
        }
    }
}
