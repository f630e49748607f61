/*
 * Builds a code name by filling a pattern with the parser base class and a fixed list of token
 * expressions, including feature name, code and number tokens. Each Parse call first copies
 * Separator onto every separator-aware expression and AttributeSeparator onto the combined
 * attribute expression, so both properties must be set before calling Parse. The base parser then
 * fills the pattern, and the separator is cut off once if it ends the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    public class LineworksCodeNameBuilder : Parser<CodeEntityWrapper>
    {
        public LineworksCodeNameBuilder()
            : base(ParserExpressions)
        {
        }

        /// <summary>
        /// The list is static, so every instance of this builder is built from the same expression
        /// objects.
        /// </summary>
        private static readonly List<ParserExpression<CodeEntityWrapper>> ParserExpressions = new List<ParserExpression<CodeEntityWrapper>>
                                                                                              {
                                                                                                  new CodeFeatureNumberExpression(0),
                                                                                                  new LineworksRoleExpression(1),
                                                                                                  new CombinedCodeAttributesValueExpression(2),
                                                                                                  new TechnicalPointAnnotationsExpression(3),
                                                                                                  new TechnicalPointInfoExpression(4),
                                                                                                  new FeatureNameExpression(5),
                                                                                                  new FeatureCodeExpression(6),
                                                                                                  new FeatureNumberExpression(7)
                                                                                              };

        private string separator;

        public string Separator
        {
            get
            {
                return separator;
            }
            set
            {
                separator = value;
            }
        }

        public string AttributeSeparator
        {
            get
            {
                return attributeSeparator;
            }
            set
            {
                attributeSeparator = value;
            }
        }

        public override string Parse(string value, CodeEntityWrapper argument)
        {
            using (var enumerator = base.Expressions.OfType<CodeNameBaseExpression>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Separator = Separator;
                }
            }

            // AttributeSeparator reaches only CombinedCodeAttributesValueExpression instances, and
            // a null value is passed on as it is.
            using (IEnumerator<CombinedCodeAttributesValueExpression> enumerator2 = base.Expressions.OfType<CombinedCodeAttributesValueExpression>().GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    enumerator2.Current.AttributeSeparator = AttributeSeparator;
                }
            }

            // Unlike CodeNameBuilder.Parse, there is no code-id shortcut here, so the pattern
            // always goes through the expressions.
            string value2 = base.Parse(value, argument);

            if (string.IsNullOrEmpty(value2))
            {
                return value2;
            }

            // Removes the separator only when it ends the string. With separator ";", "A;B;"
            // (length 4, last index 3 = 4 - 1) becomes "A;B", and "A;B" stays as it is. The length
            // check matters when the text is shorter than the separator: for value "a" and
            // separator "ab", LastIndexOf gives -1 and 1 - 2 is also -1, so without the check
            // Remove(-1, 2) would be reached.
            if (!string.IsNullOrEmpty(Separator) && value2.Length >= Separator.Length && (value2.LastIndexOf(Separator, StringComparison.InvariantCulture) == (value2.Length - Separator.Length)))
            {
                value2 = value2.Remove(value2.LastIndexOf(Separator, StringComparison.InvariantCulture), Separator.Length);
            }

            return value2;
        }

        private string attributeSeparator;
    }
}
