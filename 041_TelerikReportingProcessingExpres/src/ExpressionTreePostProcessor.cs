/*
 * Rewrites a parsed expression tree into the node types the reporting engine evaluates. Process
 * resets the nesting flag and walks the tree through the visitor. The overrides drop Noop unary
 * wrappers and match the dedicated names Fields, Parameters, Exec, RunningValue, RowNumber,
 * ColumnNumber and PageExec, ignoring case. They replace them with FieldsNode, ParametersNode,
 * ExecNode, RunningValueNode, LeafNumberNode and PageExecNode, and all other nodes go to the base
 * visitor. The insideAggregate flag is shared by the aggregate, leaf-number and PageExec handlers
 * and rejects nesting of these constructs.
 */
using System;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Contains methods and properties that transform ExpressionNode objects defining an expression to the form used by the Reporting engine. 
    /// </summary>
    internal class ExpressionTreePostProcessor : ReportingExpressionVisitor, IExpressionTreePostProcessor
    {
        const string nestedAggregatesMsg = @"Aggregate/RowNumber/ColumnNumber functions cannot be nested.";

        /// <summary>
        /// Set while the visitor is inside an aggregate's arguments or a RowNumber/ColumnNumber
        /// scope argument. Finally blocks reset it, so an exception thrown during a visit still
        /// leaves it false.
        /// </summary>
        bool insideAggregate;

        public ExpressionNode Process(ExpressionNode node)
        {
            // Reset per call so every tree starts outside any aggregate.
            this.insideAggregate = false;

            return base.Visit(node);
        }

        protected override ExpressionNode VisitUnaryOpNode(UnaryOpNode exp)
        {
            // A Noop unary node contributes nothing, so it is replaced by its visited operand.
            if (exp.Op == Operator.Noop)
            {
                return base.Visit(exp.Right);
            }

            return base.VisitUnaryOpNode(exp);
        }

        protected override ExpressionNode VisitNameNode(NameNode exp)
        {
            // Matches Fields.X, which is a member on a bare Fields name, and also a bare name
            // Item. Both become a FieldsNode holding the member name as a constant, so
            // Fields.Amount becomes FieldsNode(ConstNode("Amount")).
            if (IsDedicatedNameNode(exp, "Fields")
                 || null == exp.Node && 0 == string.Compare( exp.Name, "Item", true ))
            {
                return new FieldsNode(new ConstNode(exp.Name));
            }
            else if (IsDedicatedNameNode(exp, "Parameters"))
            {
                // Parameters.P is rewritten to the Value member of parameter P, so
                // Parameters.Region evaluates like Parameters.Region.Value.
                return new NameNode(new ParametersNode(exp.Name), "Value");
            }
            else if (IsNotHandledDedicatedNameNode(exp, "Fields"))
            {
                throw new InvalidExpressionException("Incorrect usage of {0} object.", "Fields");
            }
            else if (IsNotHandledDedicatedNameNode(exp, "Parameters"))
            {
                throw new InvalidExpressionException("Incorrect usage of {0} object.", "Parameters");
            }
            else
            {
                // For a member on a parameter, such as Parameters.Region.Label, the member name is
                // kept and the target is rebuilt as ParametersNode("Region").
                NameNode nameNode = exp.Node as NameNode;
                if (null != nameNode && IsDedicatedNameNode(nameNode, "Parameters"))
                {
                    return new NameNode(new ParametersNode(nameNode.Name), exp.Name);
                }
                else
                {
                    // The call form Parameters(expr).Member works the same way, with the argument
                    // visited so it can be any expression.
                    FunctionNode func = exp.Node as FunctionNode;

                    if (IsDedicatedNameFunctionNode(func, "Parameters"))
                    {
                        return new NameNode(new ParametersNode(Visit(func.Arguments[0])), exp.Name);
                    }
                }
            }

            return base.VisitNameNode(exp);
        }

        protected override ExpressionNode VisitFunctionNode(FunctionNode func)
        {
            // The call form Parameters(expr) is mapped to its Value member, mirroring
            // Parameters.P.
            if (IsDedicatedNameFunctionNode(func, "Parameters"))
            {
                return new NameNode(new ParametersNode(Visit(func.Arguments[0])), "Value");
            }
            else
            {
                // Method calls on a parameter, whether Parameters.P.M(args) or
                // Parameters(expr).M(args), keep the method name and the visited arguments.
                NameNode nameNode = func.Node as NameNode;
                if (null != nameNode && IsDedicatedNameNode(nameNode, "Parameters"))
                {
                    return new FunctionNode(new ParametersNode(nameNode.Name), func.Name, base.VisitExpressionList(func.Arguments));
                }
                else
                {
                    FunctionNode func2 = func.Node as FunctionNode;
                    if (IsDedicatedNameFunctionNode(func2, "Parameters"))
                    {
                        return new FunctionNode(new ParametersNode(Visit(func2.Arguments[0])), func.Name, base.VisitExpressionList(func.Arguments));
                    }
                }
            }

            // Only global calls, which have no target object, match these names.
            if (IsDedicatedFunctionNode(func, ExecNode.ExecFunc))
            {
                return this.CreateExecNode(func);
            }
            else if (IsDedicatedFunctionNode(func, "RunningValue"))
            {
                return this.CreateRunningValueNode(func);
            }
            else if (IsDedicatedFunctionNode(func, "RowNumber"))
            {
                return this.CreateLeafNumberCalculator(func, "RowNumber");
            }
            else if (IsDedicatedFunctionNode(func, "ColumnNumber"))
            {
                return this.CreateLeafNumberCalculator(func, "ColumnNumber");
            }
            else if (IsDedicatedFunctionNode(func, PageExecNode.PageExecObject))
            {
                return this.CreatePageExecNode(func);
            }
            else if (IsDedicatedNameFunctionNode(func, "Fields"))
            {
                return new FieldsNode(Visit(func.Arguments[0]));
            }

            return base.VisitFunctionNode(func);
        }

        protected override ExpressionNode VisitAggregateNode(AggregateNode aggregate)
        {
            // An aggregate inside another aggregate, or inside a RowNumber/ColumnNumber scope
            // argument, arrives here with the flag set and is rejected.
            if (insideAggregate)
            {
                throw new InvalidExpressionException(nestedAggregatesMsg);
            }

            insideAggregate = true;

            try
            {
                return base.VisitAggregateNode(aggregate);
            }
            finally
            {
                insideAggregate = false;
            }
        }

        private ExpressionNode CreateLeafNumberCalculator(FunctionNode leafNumber, string functionName)
        {
            if (insideAggregate)
            {
                string message = string.Format(nestedAggregatesMsg);

                throw new InvalidExpressionException(message);
            }

            ExpressionNode argument;

            // With zero arguments the scope is a null constant. With one argument it is the scope,
            // visited with the flag set so any aggregate, RowNumber or ColumnNumber inside it is
            // rejected. Resetting the flag to false in the finally block is correct because the
            // entry check guarantees it was already false.
            switch (leafNumber.Arguments == null ? 0 : leafNumber.Arguments.Count)
            {
                case 0:
                    argument = new ConstNode(null);
                    break;
                case 1:
                    try
                    {
                        insideAggregate = true;

                        argument = Visit(leafNumber.Arguments[0]);
                    }
                    finally
                    {
                        insideAggregate = false;     
                    }
                    break;
                default:
                    {
                        string message = string.Format("{0} function signature has one (optional) argument - 'scope'.", functionName);

                        throw new InvalidExpressionException(message);
                    }
            }

            // The aggregate carries the function name as a constant argument, for example
            // LeafNumber("RowNumber").
            AggregateNode aggregate = new AggregateNode("LeafNumber", new ConstNode[] { new ConstNode(functionName) });

            return new LeafNumberNode(argument, functionName, aggregate);
        }

        private ExpressionNode CreateExecNode(FunctionNode func)
        {
            if (func.Arguments == null || 2 != func.Arguments.Count)
            {
                throw new InvalidExpressionException("Exec function signature has two arguments.");
            }

            // Both arguments, the scope and then the expression, are visited before they are
            // wrapped.
            return new ExecNode(Visit(func.Arguments[0]), Visit(func.Arguments[1]));
        }

        private ExpressionNode CreateRunningValueNode(FunctionNode exp)
        {
            if (exp.Arguments == null || exp.Arguments.Count != 2)
            {
                throw new InvalidExpressionException("RunningValue function signature has two arguments - 'scope' and 'aggregate'.");
            }

            ExpressionNode scope = exp.Arguments[0];
            ExpressionNode aggregate = exp.Arguments[1];

            // This check runs before visiting, so the second argument must be written directly as
            // an aggregate call. Visiting it afterwards sets the nesting flag, so that aggregate
            // cannot contain another one.
            if (!(aggregate is AggregateNode))
            {
                throw new InvalidExpressionException("RunningValue function takes aggregate function as a second argument.");
            }

            return new RunningValueNode(Visit(scope), Visit(aggregate));
        }

        private ExpressionNode CreatePageExecNode(FunctionNode func)
        {
            // PageExec may not appear inside an aggregate or a leaf-number scope argument.
            if (this.insideAggregate)
            {
                string message = string.Format(nestedAggregatesMsg);

                throw new InvalidExpressionException(message);
            }

            var funcArgs = func.Arguments;

            if (funcArgs == null || 2 != funcArgs.Count)
            {
                throw new InvalidExpressionException("PageExec function signature has two arguments - 'itemName' and 'aggregate'.");
            }

            var itemNameNode = this.Visit(funcArgs[0]);
            // The aggregate must be written directly; any other expression type yields null here
            // and raises an error.
            AggregateNode aggregateNode = funcArgs[1] as AggregateNode;

            if (null == aggregateNode)
            {
                throw new InvalidExpressionException("PageExec function takes aggregate function as a second argument.");
            }

            // Only the aggregate's arguments are visited, not the node itself. A new AggregateNode
            // is built only when visiting returned a different list instance, which is checked by
            // reference comparison. Otherwise the original node is kept.
            var visitedAggregateArgs = this.VisitExpressionList(aggregateNode.Arguments);
            if ((object)visitedAggregateArgs != aggregateNode.Arguments)
            {
                aggregateNode = new AggregateNode(aggregateNode.Name, visitedAggregateArgs);
            }

            return new PageExecNode(itemNameNode, aggregateNode);
        }

        private static bool IsNotHandledDedicatedNameNode(NameNode nameNode, string name)
        {
            // Matches a bare name equal to name, ignoring case. Member-access forms have already
            // been handled before this check runs.
            return null == nameNode.Node && 0 == string.Compare(name, nameNode.Name, true); 
        }

        private static bool IsDedicatedNameNode(NameNode nameNode, string name)
        {
            // True when the target of nameNode is itself a bare name equal to name. For
            // Fields.Amount, the target is the bare name Fields.
            NameNode objectNode = nameNode.Node as NameNode;

            return (null != objectNode && null == objectNode.Node &&
                    0 == string.Compare(name, objectNode.Name, true));
        }

        private static bool IsGlobalFunctionNode(FunctionNodeBase func)
        {
            return null == func.Node;
        }

        private static bool IsDedicatedFunctionNode(FunctionNode func, string name)
        {
            return (func != null && IsGlobalFunctionNode(func) && 0 == String.Compare(name, func.Name, true));
        }

        private static bool IsDedicatedNameFunctionNode(FunctionNode func, string name)
        {
            // A matching global call with any argument count other than one throws rather than
            // returning false. So Fields() or Parameters(a, b) are errors, not ordinary calls.
            if (IsDedicatedFunctionNode(func, name))
            {
                if (func.Arguments == null || 1 != func.Arguments.Count)
                {
                    string message = name + " function signature has one argument.";
                    throw new InvalidExpressionException(message);
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
    }
}
