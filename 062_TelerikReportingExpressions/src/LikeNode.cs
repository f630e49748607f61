/*
 * Evaluates a Like comparison: the right operand becomes an anchored, case-insensitive regular
 * expression, and the left operand's text, converted with the node's culture, is matched against
 * it.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// left Like right: the pattern takes % or * for any run of characters and _ or ? for one
    /// character, compared without case. A null operand gives false.
    /// </summary>
    internal class LikeNode : BinaryOpNode
    {
        public LikeNode(ExpressionNode left, ExpressionNode right)
            : base(Operator.Like, left, right)
        {
        }

        public override object Eval(object row, object context)
        {
            object value = this.left.Eval(row, context);
            object pattern = this.right.Eval(row, context);
            if (value == null || pattern == null)
            {
                return false;
            }

            // The ^ here and the $ added after the loop make the pattern match the whole value,
            // not just a part of it.
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in Convert.ToString(pattern, this.Culture))
            {
                if (c == '%' || c == '*')
                {
                    regex.Append(".*");
                }
                else if (c == '_' || c == '?')
                {
                    regex.Append('.');
                }
                else
                {
                    // Other characters are escaped, so regex symbols such as . or + in the pattern
                    // match only themselves.
                    regex.Append(Regex.Escape(c.ToString()));
                }
            }
            regex.Append('$');

            // Singleline lets .* and . also match newlines. For example, "a%c" becomes ^a.*c$ and
            // matches "ABxc".
            return Regex.IsMatch(Convert.ToString(value, this.Culture), regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
