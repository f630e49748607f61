using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Utility.Parser
{
    /// <summary>
    /// Replaces the placeholders of its expressions in a text, highest priority first.
    /// </summary>
    public class Parser<T>
    {
        private readonly List<ParserExpression<T>> expressions;

        public Parser(IEnumerable<ParserExpression<T>> expressions)
        {
            this.expressions = expressions.OrderByDescending(e => e.Priority).ToList();
        }

        public IEnumerable<ParserExpression<T>> Expressions
        {
            get { return this.expressions; }
        }

        public virtual string Parse(string value, T argument)
        {
            foreach (var expression in this.expressions)
                value = expression.Parse(value, argument);
            return value;
        }

        /// <summary>
        /// The expressions that occur in the value, each once, in priority order (016's LandXML
        /// export options count them to decide whether a list separator is needed).
        /// </summary>
        public IEnumerable<ParserExpression<T>> ExtractExpressions(string value)
        {
            var found = new List<ParserExpression<T>>();
            foreach (var expression in this.expressions)
            {
                var rest = value;
                if (expression.CanParse(ref rest))
                    found.Add(expression);
            }

            return found;
        }
    }
}
