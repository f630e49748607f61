/*
 * Builds a code name by filling a pattern for a code entity, using the parser base class and a
 * fixed list of token expressions. Parse first finds the code instance through the wrapper's
 * technical point. It returns an empty string when no code instance is found, or the raw code id
 * when there is no lookup table. Otherwise it copies the builder's Separator onto every
 * separator-aware expression, lets the base parser fill the pattern, and then removes one
 * separator from the result. Separator must be set before Parse for the expressions to see it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    public class CodeNameBuilder : Parser<CodeEntityWrapper>
    {
        public CodeNameBuilder()
            : base(ParserExpressions)
        {
        }

        /// <summary>
        /// The list is static, so every builder instance is built from these same expression
        /// objects.
        /// </summary>
        private static readonly List<ParserExpression<CodeEntityWrapper>> ParserExpressions = new List<ParserExpression<CodeEntityWrapper>>
                                                                                              {
                                                                                                  new CodeInfoExpression("$CODENAME$", Properties.Resources.CodeNameExpression, 0, info => info.Code.Name),
                                                                                                  new CodeInfoExpression("$CODEDESCRIPTION$", Properties.Resources.CodeDescriptionExpression, 1, info => info.Code.Description),
                                                                                                  new CodeAttributesKeyValueExpression(4),
                                                                                                  new CodeAttributesValueExpression(3),
                                                                                                  new TechnicalPointAnnotationsExpression(5),
                                                                                                  new TechnicalPointInfoExpression(2)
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

        public override string Parse(string value, CodeEntityWrapper argument)
        {
            ICodeInstance code = null;
            if (argument != null && argument.TechnicalPoint != null && argument.TechnicalPoint.AbstractPoint != null && argument.TechnicalPoint.AbstractPoint.CodeInstances != null)
            {
                // Only the first code instance is used; any other code instances on the abstract
                // point are ignored.
                code = argument.TechnicalPoint.AbstractPoint.CodeInstances.FirstOrDefault();
            }

            if (code == null)
            {
                return string.Empty;
            }

            // Without a lookup table, no pattern parsing happens and the bare code id becomes the
            // name.
            if (argument.CodeLookupTable == null)
            {
                return code.CodeId;
            }

            // initialize all entries in the expression list
            using (var enumerator = base.Expressions.OfType<CodeNameBaseExpression>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Separator = Separator;
                }
            }

            string result = base.Parse(value, argument);

            if (string.IsNullOrEmpty(result))
            {
                return result;
            }

            // Removes the last occurrence of the separator wherever it sits, as long as it is not
            // at index 0. With separator "-", "A-B-" becomes "A-B", while "-A" stays as it is
            // because its only separator is at index 0.
            if (!string.IsNullOrEmpty(Separator) && (result.LastIndexOf(Separator, StringComparison.InvariantCulture) > 0))
            {
                result = result.Remove(result.LastIndexOf(Separator, StringComparison.InvariantCulture), Separator.Length);
            }

            return result;
        }
    }
}
