/*
 * Extends the library expression visitor with this assembly's node types: VisitExpressionNode
 * routes each of them to its own overridable method and leaves other types to the base class. Each
 * method visits the node's children and builds a new node only when a child comes back as a
 * different instance. Otherwise it returns the original, so an unchanged tree keeps its identity.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal abstract class ReportingExpressionVisitor : Telerik.Reporting.Expressions.ExpressionVisitor
    {
        protected ReportingExpressionVisitor()
        {
        }

        /// <summary>
        /// Dispatch compares expType for equality, not assignability, so a subclass of one of these
        /// types is not routed here and falls through to the base class.
        /// </summary>
        protected override ExpressionNode VisitExpressionNode(ExpressionNode exp, Type expType)
        {
            // check for specific node types
            if (typeof(ExecNode) == expType)
            {
                return VisitExecNode((ExecNode)(object)exp);
            }
            if (typeof(RunningValueNode) == expType)
            {
                return VisitRunningValueNode((RunningValueNode)(object)exp);
            }
            if (typeof(LeafNumberNode) == expType)
            {
                return VisitLeafNumberNode((LeafNumberNode)(object)exp);
            }
            if (typeof(FieldsNode) == expType)
            {
                return VisitFieldsNode((FieldsNode)(object)exp);
            }
            if (typeof(ParametersNode) == expType)
            {
                return VisitParametersNode((ParametersNode)(object)exp);
            }
            if (typeof(EmbeddedExpressionsNode) == expType)
            {
                return VisitEmbeddedExpressionsNode((EmbeddedExpressionsNode)(object)exp);
            }
            if (typeof(PageExecNode) == expType)
            {
                return VisitPageExecNode((PageExecNode)(object)exp);
            }
            return base.VisitExpressionNode(exp, expType);
        }

        /// <summary>
        /// The rebuilt node keeps the same AxisNumberName, so only the scope and the expression can
        /// change.
        /// </summary>
        protected virtual ExpressionNode VisitLeafNumberNode(LeafNumberNode leafNumberNode)
        {
            ExpressionNode scope = Visit(leafNumberNode.Scope);
            ExpressionNode exp = Visit(leafNumberNode.Expression);

            if (scope != leafNumberNode.Scope || exp != leafNumberNode.Expression)
            {
                return new LeafNumberNode(scope, leafNumberNode.AxisNumberName, exp);
            }

            return leafNumberNode;
        }

        /// <summary>
        /// Field and parameter nodes are returned as they are, and their name expressions are not
        /// visited.
        /// </summary>
        protected virtual ExpressionNode VisitFieldsNode(FieldsNode exp)
        {
            return exp;
        }

        protected virtual ExpressionNode VisitParametersNode(ParametersNode exp)
        {
            return exp;
        }

        protected virtual ExpressionNode VisitExecNode(ExecNode exec)
        {
            ExpressionNode scopeNode = Visit(exec.Scope);
            ExpressionNode exp = Visit(exec.Expression);

            if (scopeNode != exec.Scope || exp != exec.Expression)
            {
                return new ExecNode(scopeNode, exp);
            }

            return exec;
        }

        /// <summary>
        /// The rebuilt node is always a RunningValueNode built from the visited scope and argument.
        /// </summary>
        protected virtual ExpressionNode VisitRunningValueNode(RunningValueNode runningValueNode)
        {
            ExpressionNode scopeNode = Visit(runningValueNode.Scope);
            ExpressionNode arg = Visit(runningValueNode.Expression);

            if (scopeNode != runningValueNode.Scope || arg != runningValueNode.Expression)
            {
                return new RunningValueNode(scopeNode, arg);
            }

            return runningValueNode;
        }

        protected virtual ExpressionNode VisitEmbeddedExpressionsNode(EmbeddedExpressionsNode node)
        {
            // A different list instance from VisitExpressionList counts as a change. The format
            // string is reused unchanged, so the replacements must fill the same placeholders.
            IList<ExpressionNode> embeddedExpressions = VisitExpressionList(node.EmbeddedExpressions);
            if (embeddedExpressions != node.EmbeddedExpressions)
            {
                return new EmbeddedExpressionsNode(node.Format, embeddedExpressions);
            }

            return node;
        }

        protected virtual ExpressionNode VisitPageExecNode(PageExecNode node)
        {
            IList<ExpressionNode> arguments = VisitExpressionList(node.Arguments);
            
            if (arguments != node.Arguments)
            {
                // Rebuilding casts the first argument to ConstNode and the second to
                // AggregateNode, so a visitor that replaces either with another node type makes
                // the cast throw.
                return new PageExecNode((ConstNode) arguments[0], (AggregateNode) arguments[1]);
            }

            return node;
        }
    }
}
