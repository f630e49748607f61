/*
 * Rewrites a reporting expression tree so that each aggregate call is replaced by a field
 * reference to an alias, and records the alias-to-aggregate pairs in a dictionary the caller
 * supplies. ExtractAndReplaceAggregates adds unknown aggregates under generated names Exp1, Exp2
 * and so on. ReplaceAggregates only resolves aggregates already in the map and throws for any
 * other. Both set a mode flag and then run the inherited visitor, so the flag holds for one Visit
 * call. Page-execution nodes are returned unvisited, so aggregates inside them stay as they are.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    internal class AggregateExpressionExtractor : ReportingExpressionVisitor
    {
        /// <summary>
        /// Shared with the caller, so entries added here remain in the caller's dictionary after
        /// the visit.
        /// </summary>
        private readonly IDictionary<string, ExpressionNode> map;
        /// <summary>
        /// Set by the private overload before each visit: true lets unknown aggregates be added,
        /// false makes them an error.
        /// </summary>
        private bool extract;

        public AggregateExpressionExtractor(IDictionary<string, ExpressionNode> map)
        {
            this.map = map;
        }

        public ExpressionNode ExtractAndReplaceAggregates(ExpressionNode expression)
        {
            return this.ExtractAndReplaceAggregates(expression, true);
        }

        public ExpressionNode ReplaceAggregates(ExpressionNode expression)
        {
            return this.ExtractAndReplaceAggregates(expression, false);
        }

        private ExpressionNode ExtractAndReplaceAggregates(ExpressionNode expression, bool extract)
        {
            this.extract = extract;
            return Visit(expression);
        }

        protected override ExpressionNode VisitAggregateNode(AggregateNode func)
        {
            // A linear scan that compares stored nodes with ==, so an aggregate already in the map
            // reuses its alias.
            string alias = this.LookupExpression(func);
            if (string.IsNullOrEmpty(alias))
            {
                if (this.extract)
                {
                    alias = this.NextAlias();
                    this.map.Add(alias, func);
                }
                else
                {
                    throw new ArgumentException(string.Format("Aggregate node '{0}' not found.", func));
                }
            }

            // Found or newly added, the aggregate becomes a Fields reference to its alias; the
            // first new aggregate in an empty map becomes the field Exp1.
            return new FieldsNode(alias);
        }

        protected override ExpressionNode VisitPageExecNode(PageExecNode node)
        {
            return node;
        }

        private string NextAlias()
        {
            // Takes the lowest free number: with Exp1 and Exp3 in the map, the next alias is Exp2.
            for (int i = 1; i < int.MaxValue; i++)
            {
                string alias = string.Format("Exp{0}", i);
                if (!this.map.ContainsKey(alias))
                {
                    return alias;
                }
            }
            throw new ArgumentOutOfRangeException("Too many aggregate expressions");
        }

        private string LookupExpression(AggregateNode expression)
        {
            foreach (string alias in this.map.Keys)
            {
                if (this.map[alias] == expression)
                {
                    return alias;
                }
            }
            return null;
        }
    }
}
