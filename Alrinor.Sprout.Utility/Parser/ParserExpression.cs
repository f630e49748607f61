using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Utility.Parser
{
    /// <summary>
    /// A placeholder that a <see cref="Parser{T}"/> replaces in a text, as the user picks it from a list.
    /// </summary>
    public abstract class ParserExpression
    {
        /// <summary>The placeholder as it is shown and inserted.</summary>
        public string DisplayPattern { get; protected set; }

        public string Description { get; protected set; }

        /// <summary>Expressions of higher priority are replaced first.</summary>
        public int Priority { get; protected set; }

        /// <summary>
        /// Removes every occurrence of this expression from <paramref name="expression"/>; true when there was one.
        /// </summary>
        public abstract bool CanParse(ref string expression);

        public static bool PatternCanParse(string pattern, ref string expression)
        {
            if (string.IsNullOrEmpty(pattern) || expression == null || !expression.Contains(pattern))
                return false;
            expression = expression.Replace(pattern, string.Empty);
            return true;
        }

        public static bool RegexCanParse(Regex regex, ref string expression)
        {
            if (expression == null || !regex.IsMatch(expression))
                return false;
            expression = regex.Replace(expression, string.Empty);
            return true;
        }
    }
}
