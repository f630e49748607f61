/*
 * Expands a LineworksRole token of the form <v2:X:LineworksRole>[Y:...]</v2:X:LineworksRole>,
 * where X and Y are each TPI or T plus four digits. The value comes from the argument's lineworks
 * role display. CanParse tests an expression against the pattern, and Parse rewrites the first
 * match found in a value.
 */
using System;
using System.Text.RegularExpressions;

using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    internal sealed class LineworksRoleExpression : CodeNameBaseExpression
    {
        /// <summary>
        /// Stored as object and cast back to Regex at each use; being static, one compiled instance
        /// serves every expression object.
        /// </summary>
        private static readonly object PatternRegex = new Regex(@"<v2:(TPI|T\d{4}):LineworksRole>\[(TPI|T\d{4}):(.*?)\]</v2:(TPI|T\d{4}):LineworksRole>", RegexOptions.Compiled);

        public LineworksRoleExpression(int displayIndex) : base(displayIndex)
        {
            DisplayPattern = $"{PrefixKey}:LineworksRole";

            Description = Resources.LineworksRoleExpression;
        }

        public override bool CanParse(ref string expression)
        {
            return RegexCanParse((Regex)PatternRegex, ref expression);
        }

        public override string Parse(string value, CodeEntityWrapper argument)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            Match matched = ((Regex)PatternRegex).Match(value);
            if (!matched.Success)
            {
                return value;
            }

            string text = matched.Groups[1].Value;
            string prefix = matched.Groups[2].Value;
            string str = string.Empty;
            // Only a CodeAndFeatureEntityWrapper supplies a role. Any other or null argument, or a
            // null role, leaves str empty, so GetValue is skipped and the token is simply removed.
            string lineworksRole = (argument is CodeAndFeatureEntityWrapper codeAndFeatureEntityWrapper) ? codeAndFeatureEntityWrapper.LineworksRoleDisplay : null;
            if (lineworksRole != null)
            {
                str = GetValue(lineworksRole, text, prefix);
            }

            return value.Replace(matched.Value, str);
        }
    }
}
