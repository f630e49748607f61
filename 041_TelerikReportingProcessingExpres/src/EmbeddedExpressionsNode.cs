/*
 * Evaluates a composite-format string whose placeholders are filled by child expression nodes.
 * Eval evaluates each embedded node in list order against the same row and context, then passes
 * the results to string.Format. The node counts as constant only when every child is constant,
 * which is also true for an empty list. Equality and the hash code both combine the format string
 * with the children in order. EmbeddedExpressionsException puts a fixed error prefix before its
 * message.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    class EmbeddedExpressionsNode : ExpressionNode
    {
        readonly string format;
        readonly IList<ExpressionNode> embeddedExpressions;

        public EmbeddedExpressionsNode(string format, IList<ExpressionNode> embeddedExpressions)
        {
            this.format = format;
            this.embeddedExpressions = embeddedExpressions;
        }
        
        public string Format
        {
            get { return this.format; }
        }

        public IList<ExpressionNode> EmbeddedExpressions
        {
            get { return this.embeddedExpressions; }
        }

        public override bool IsConst
        {
            get
            {
                foreach (ExpressionNode node in this.EmbeddedExpressions)
                {
                    if (!node.IsConst)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        protected override bool EqualsOverride(object obj)
        {
            EmbeddedExpressionsNode right = (EmbeddedExpressionsNode)obj;

            int count = this.EmbeddedExpressions.Count;
            if (this.Format != right.Format
                || count != right.EmbeddedExpressions.Count)
            {
                return false;
            }

            for (int i = 0; i < count; i++)
            {
                // Compared by value with Equals, so two lists holding different but equal node
                // objects match.
                if (!object.Equals(this.EmbeddedExpressions[i], right.EmbeddedExpressions[i]))
                {
                    return false;
                }
            }

            return true;
        }

        protected override int GetHashCodeOverride()
        {
            // The hash uses the usual 17/23 combining, so the same children in a different order
            // usually hash differently. Overflow wraps silently in the default unchecked context.
            int hc = 17;
            hc = hc * 23 + this.Format.GetHashCode();

            int count = this.EmbeddedExpressions.Count;
            for (int i = 0; i < count; i++)
            {
                hc = hc * 23 + this.EmbeddedExpressions[i].GetHashCode();
            }

            return hc;
        }

        public override object Eval(object row, object context)
        {
            object[] arguments = new object[this.EmbeddedExpressions.Count];

            for (int i = 0; i < this.EmbeddedExpressions.Count; i++)
            {
                ExpressionNode node = this.EmbeddedExpressions[i];

                arguments[i] = node.Eval(row, context);
            }

            // Placeholder {i} takes the value of child i, and an index past the child count makes
            // string.Format throw FormatException. For example, format "{0} of {1}" with children
            // that evaluate to 3 and 10 yields "3 of 10".
            return string.Format(this.Format, arguments);
        }
    }

    class EmbeddedExpressionsException : Exception
    {
        public EmbeddedExpressionsException(string message)
            : base("Error evaluating embedded expressions: " + message)
        {
        }
    }
}
