/*
 * Base class for walking and rewriting expression trees. Visit sends each node to a Visit method
 * chosen by its exact runtime type. The default methods visit children first and rebuild a node
 * only when some child comes back as a different instance; otherwise they return the original
 * node. A subclass overrides the methods for the nodes it wants to replace, and because unchanged
 * subtrees keep their identity, only the path from a changed node up to the root is copied.
 */
using System;
using System.Collections.Generic;
namespace Telerik.Reporting.Expressions
{
    internal abstract class ExpressionVisitor
    {
        protected ExpressionVisitor()
        {
        }
        protected ExpressionNode Visit(ExpressionNode exp)
        {
            // A null node, such as an absent child, passes through as null.
            if (null == exp)
                return null;
            Type expType = exp.GetType();
            return this.VisitExpressionNode(exp, expType);
        }
        protected virtual ExpressionNode VisitExpressionNode(ExpressionNode exp, Type expType)
        {
            // Types are compared for equality, not assignability, so a subclass of any of these
            // node types reaches the exception below unless VisitExpressionNode is overridden.
            if (typeof(LikeNode) == expType)
            {
                return this.VisitLikeNode((LikeNode)((object)exp));
            }
            else if (typeof(BinaryOpNode) == expType)
            {
                return this.VisitBinaryOpNode((BinaryOpNode)((object)exp));
            }
            else if (typeof(ConstNode) == expType)
            {
                return this.VisitConstNode((ConstNode)((object)exp));
            }
            else if (typeof(AggregateNode) == expType)
            {
                return this.VisitAggregateNode((AggregateNode)((object)exp));
            }
            else if (typeof(FunctionNode) == expType)
            {
                return this.VisitFunctionNode((FunctionNode)((object)exp));
            }
            else if (typeof(NameNode) == expType)
            {
                return this.VisitNameNode((NameNode)((object)exp));
            }
            else if (typeof(TernaryOpNode) == expType)
            {
                return this.VisitTernaryOpNode((TernaryOpNode)((object)exp));
            }
            else if (typeof(UnaryOpNode) == expType)
            {
                return this.VisitUnaryOpNode((UnaryOpNode)((object)exp));
            }
            else if (typeof(ZeroOpNode) == expType)
            {
                return this.VisitZeroOpNode((ZeroOpNode)((object)exp));
            }
            else
            {
                throw new Exception(String.Format("Invalid expression node type '{0}'", exp.GetType()));
            }
        }

        protected virtual ExpressionNode VisitNameNode(NameNode exp)
        {
            // A NameNode whose Node is null has nothing to visit and is returned unchanged.
            if (null != exp.Node)
            {
                ExpressionNode exp2 = this.Visit(exp.Node);
                if (exp2 != exp.Node)
                {
                    return new NameNode(exp2, exp.Name);
                }
            }
            return exp;
        }

        protected virtual ExpressionNode VisitFunctionNode(FunctionNode func)
        {
            // Visit returns null for a null Node, which compares equal to the original null, so a
            // null Node on its own never triggers a rebuild.
            ExpressionNode node = this.Visit(func.Node);
            IList<ExpressionNode> arguments = this.VisitExpressionList(func.Arguments);
            if ((node != func.Node) || (arguments != func.Arguments))
            {
                return new FunctionNode(node, func.Name, arguments);
            }
            return func;
        }

        protected virtual ExpressionNode VisitAggregateNode(AggregateNode func)
        {
            IList<ExpressionNode> arguments = this.VisitExpressionList(func.Arguments);
            if ((arguments != func.Arguments))
            {
                // Rebuilding goes through the AggregateNode constructor, which looks the name up
                // again and throws if it is no longer registered.
                return new AggregateNode(func.Name, arguments);
            }
            return func;
        }

        protected IList<ExpressionNode> VisitExpressionList(IList<ExpressionNode> original)
        {
            if (original == null)
                return original;

            // A null list stays null, and when no element changed the original list object is
            // returned, not a copy, so callers can detect changes by reference. For [a, b, c]
            // where only b is rewritten to b2, the result is a new list [a, b2, c]; if no element
            // is rewritten, the same list object comes back.
            bool flag = false;
            List<ExpressionNode> lst = new List<ExpressionNode>(original.Count);
            for (int i = 0; i < original.Count; i++)
            {
                ExpressionNode obj = original[i];
                ExpressionNode expr = this.Visit(obj);
                if (expr != obj)
                {
                    flag = true;
                }
                lst.Add(expr);
            }
            if (!flag)
            {
                return original;
            }
            return lst;
        }

        protected virtual ExpressionNode VisitConstNode(ConstNode @const)
        {
            // Constants have no children and are returned unchanged by default.
            return @const;
        }

        protected virtual ExpressionNode VisitBinaryOpNode(BinaryOpNode exp)
        {
            // The left operand is visited before the right, which matters to visitors that keep
            // state between calls.
            ExpressionNode exprLeft = this.Visit(exp.Left);
            ExpressionNode exprRight = this.Visit(exp.Right);
            if ((exprLeft != exp.Left) || (exprRight != exp.Right))
            {
                return new BinaryOpNode(exp.Op, exprLeft, exprRight);
            }
            return exp;
        }

        protected virtual ExpressionNode VisitUnaryOpNode(UnaryOpNode exp)
        {
            ExpressionNode exprRight = this.Visit(exp.Right);
            if (exprRight != exp.Right)
            {
                return new UnaryOpNode(exp.Op, exprRight);
            }
            return exp;
        }

        protected virtual ExpressionNode VisitLikeNode(LikeNode exp)
        {
            ExpressionNode exprLeft = this.Visit(exp.Left);
            ExpressionNode exprRight = this.Visit(exp.Right);
            if ((exprLeft != exp.Left) || (exprRight != exp.Right))
            {
                return new LikeNode(exprLeft, exprRight);
            }
            return exp;
        }

        protected virtual ExpressionNode VisitTernaryOpNode(TernaryOpNode exp)
        {
            // Ternary operands are handled as a list, so whether to rebuild depends on
            // VisitExpressionList returning the same list by reference.
            IList<ExpressionNode> operands = this.VisitExpressionList(exp.Operands);
            if (operands != exp.Operands)
            {
                return new TernaryOpNode(exp.Operator, operands);
            }
            return exp;
        }

        protected virtual ExpressionNode VisitZeroOpNode(ZeroOpNode exp)
        {
            // Zero-operand nodes have no children and are returned unchanged by default.
            return exp;
        }
    }
}
