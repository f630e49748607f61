/*
 * Expands "code[...]" tokens in a template string into attribute values gathered from a code and
 * its first code instance. Parse finds the tokens with a compiled pattern and builds a merged
 * name/value list through GetCombinedAttributes. It then replaces each token with one value, all
 * values or all but one, and passes the text through the inherited GetValue along with any leading
 * "#". When no attributes exist, every token is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Utility.Parser;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Coding
{
    internal sealed class CombinedCodeAttributesValueExpression : CodeNameBaseExpression
    {
        private static readonly Regex PatternRegex;
        private string ccp;

        static CombinedCodeAttributesValueExpression()
        {
            // Group 1 holds an optional leading "#". Group 2 holds the bracket content: a signed
            // number, nothing, ":word" or a single word character.
            PatternRegex = new Regex(@"(|#)code\[(-?\d*|:(\w+)|(\w))\]", RegexOptions.Compiled);
        }

        public CombinedCodeAttributesValueExpression(int displayIndex)
            : base(displayIndex)
        {
            Description = Resources.CodeAttributesExpression;
            DisplayPattern = "code[{1}]";
        }

        /// <summary>
        /// When this is null, the inherited Separator joins multi-value results.
        /// </summary>
        public string AttributeSeparator
        {
            get { return ccp; }
            set { ccp = value; }
        }

        public override Boolean CanParse(ref String expression)
        {
            return ParserExpression.RegexCanParse(PatternRegex, ref expression);
        }

        public override String Parse(String value, CodeEntityWrapper argument)
        {
            String valueResult = value;
            String result = value;

            MatchCollection matches = PatternRegex.Matches(value);
            // Text without any token is returned unchanged.
            if (matches.Count == 0)
            {
                return value;
            }

            CodeInfo codeInfo = null;
            if (argument != null)
            {
                codeInfo = argument.GetCodeInfo();
            }

            List<KeyValuePair<string, string>> combinedAttributes = GetCombinedAttributes(
                argument?.TechnicalPoint?.AbstractPoint?.CodeInstances?.FirstOrDefault(),
                codeInfo?.Code);

            // With no attributes every token is dropped, so "x code[1] y" becomes "x  y".
            if (combinedAttributes.Count == 0)
            {
                foreach (Match match in matches)
                {
                    valueResult = valueResult.Replace(match.Value, String.Empty);
                }
                return valueResult;
            }

            foreach (Match match in matches)
            {
                string groupString = match.Groups[3].Value;
                string escapeCharacter = match.Groups[1].Value;

                // Empty brackets, "code[]", insert every non-blank value joined. Replace swaps
                // every occurrence of the token text, so repeated identical tokens are all handled
                // on the first match.
                if (String.IsNullOrEmpty(match.Groups[2].Value))
                {
                    // put all attributes
                    result = result.Replace(match.Value, GetValue(
                            String.Join(AttributeSeparator ?? Separator, combinedAttributes.Select(a => a.Value).Where(x => !String.IsNullOrWhiteSpace(x))),
                            escapeCharacter, groupString));
                    continue;
                }

                int attributeNumber;
                // Zero and non-numeric contents such as "code[:x]" or "code[a]" leave the token in
                // the text.
                if (!Int32.TryParse(match.Groups[2].Value, out attributeNumber) || attributeNumber == 0)
                {
                    continue;
                }

                Boolean isNegative = attributeNumber < 0;
                // Converts the 1-based token number to a list index while keeping the sign, so
                // code[-2] gives index 1 with isNegative set.
                attributeNumber = System.Math.Abs(attributeNumber) - 1;

                if (combinedAttributes.Count > attributeNumber && attributeNumber >= 0)
                {
                    if (!isNegative)
                    {
                        result = result.Replace(match.Value, GetValue(
                                combinedAttributes[attributeNumber].Value, escapeCharacter, groupString));
                    }
                    else
                    {
                        // Negative numbers exclude one attribute, so with values [a, b, c]
                        // code[-2] yields a and c joined.
                        var kvpair = combinedAttributes.Where((kv, i) => i != attributeNumber);

                        string attributeValues = GetValue(
                                String.Join(AttributeSeparator ?? Separator, kvpair.Select(v => v.Value).Where(x => !String.IsNullOrWhiteSpace(x))),
                                escapeCharacter, groupString);

                        result = result.Replace(match.Value, attributeValues);
                    }
                }
                else if (isNegative)
                {
                    // put all attributes
                    result = result.Replace(match.Value, GetValue(
                            String.Join(AttributeSeparator ?? Separator, combinedAttributes.Select(a => a.Value).Where(x => !String.IsNullOrWhiteSpace(x))),
                            escapeCharacter, groupString));
                }
                else
                {
                    // A positive number past the end, such as code[5] with three attributes,
                    // removes the token.
                    result = result.Replace(match.Value, string.Empty);
                }
            }

            return result;
        }

        /// <summary>
        /// Merges attribute names from the code, in its order, with those of the instance, and
        /// ignores case when checking for duplicates. For example, code attributes A and B with
        /// instance {B:2, C:3} give [(A, null), (B, "2"), (C, "3")].
        /// </summary>
        private static List<KeyValuePair<string, string>> GetCombinedAttributes(ICodeInstance codeInstance, ICode code)
        {
            List<KeyValuePair<string, string>> combinedAttributes = new List<KeyValuePair<string, string>>();
            if (code?.Attributes == null && codeInstance?.Attributes == null)
            {
                return combinedAttributes; // No attributes, return empty
            }

            // Track attribute names to avoid duplicates
            var addedAttributeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Add code attributes first
            if (code?.Attributes != null)
            {
                foreach (var attr in code.Attributes)
                {
                    object codeInstanceValue = null;
                    // A code attribute's value comes from the instance entry with the same name
                    // and stays null when the instance lacks it.
                    codeInstance?.Attributes?.TryGetValue(attr.Name, out codeInstanceValue);
                    
                    if (addedAttributeNames.Add(attr.Name))
                    {
                        combinedAttributes.Add(
                            new KeyValuePair<string, string>(attr.Name, codeInstanceValue?.ToString()));
                    }
                }
            }

            // Add code instance attributes (only new ones not already in code)
            if (codeInstance?.Attributes != null)
            {
                foreach (var kv in codeInstance.Attributes)
                {
                    // Only instance attributes whose names were not already added from the code
                    // are appended, after all code attributes.
                    if (addedAttributeNames.Add(kv.Key))
                    {
                        combinedAttributes.Add(
                            new KeyValuePair<string, string>(kv.Key, kv.Value?.ToString()));
                    }
                }
            }
            return combinedAttributes;
        }
    }
}
