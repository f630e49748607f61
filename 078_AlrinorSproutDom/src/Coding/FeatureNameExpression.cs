/*
 * Replaces the $FEATURENAME$ token in a code name pattern with the feature id, formatted through
 * the base expression's GetValue, or deletes the token when there is no feature id. CanParse only
 * reports whether the token occurs; Parse does the substitution.
 */
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    internal sealed class FeatureNameExpression : CodeNameBaseExpression
    {
        private static readonly Regex PatternRegex = new Regex(@"\$FEATURENAME\$", RegexOptions.Compiled);

        public FeatureNameExpression(int displayIndex)
            : base(displayIndex)
        {
            DisplayPattern = "$FEATURENAME$";
            Description = Alrinor.Sprout.Dom.Properties.Resources.FeatureNameExpression;
        }

        public override bool CanParse(ref string expression)
        {
            return ParserExpression.RegexCanParse(PatternRegex, ref expression);
        }

        public override string Parse(string value, CodeEntityWrapper argument)
        {
            // A wrapper that is not a CodeAndFeatureEntityWrapper gives null here, which later
            // causes the token to be removed.
            CodeAndFeatureEntityWrapper codeAndFeatureEntityWrapper = argument as CodeAndFeatureEntityWrapper;

            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            var match = PatternRegex.Match(value);

            if (!match.Success)
            {
                return value;
            }

            var capture = match.Value;
            var firstGroupValue = match.Groups[1].Value;
            var secondGroupValue = match.Groups[2].Value;

            IFeature feature = codeAndFeatureEntityWrapper != null ? codeAndFeatureEntityWrapper.Feature : null;
            var nameOfFeature = feature != null ? feature.FeatureId : null;
            if (string.IsNullOrEmpty(nameOfFeature))
            {
                return value.Replace(capture, string.Empty);
            }

            var joinedValuesToOneString = GetValue(codeAndFeatureEntityWrapper.Feature.FeatureId, firstGroupValue, secondGroupValue);

            // string.Replace swaps every occurrence of the token, not only the matched one, so
            // "$FEATURENAME$-$FEATURENAME$" receives the same value in both places.
            return value.Replace(capture, joinedValuesToOneString);
        }
    }
}
