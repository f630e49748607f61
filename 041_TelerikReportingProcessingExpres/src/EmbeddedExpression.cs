/*
 * Holds the text pieces that the embedded-expression parser splits a string into. Each term
 * collects its text through Append, and expression terms report their text as an expression.
 */
using System;
using System.Text;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal abstract class EmbeddedExpressionTerm
    {
        readonly StringBuilder builder = new StringBuilder();

        public virtual String Value
        {
            get
            {
                return this.builder.ToString();
            }
        }

        public void Append(String s)
        {
            this.builder.Append(s);
        }
    }

    internal class ConstantTerm : EmbeddedExpressionTerm
    {
    }

    internal class ExpressionTerm : EmbeddedExpressionTerm
    {
        public override string Value
        {
            get
            {
                string s = base.Value;
                // A term read from "{b}" yields "=b", while one written as "{=b}" keeps its single
                // "=".
                if (!s.StartsWith("="))
                {
                    s = "=" + s;
                }
                return s;
            }
        }
    }
}
