using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Parser;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// This class defines the feature number expression. This expression is resolved with the related feature in the <see cref="CodeAndFeatureEntityWrapper" /> object when it is available.
    /// </summary>
    /// <seealso cref="CodeNameBaseExpression" />
    internal sealed partial class CodeFeatureNumberExpression : CodeNameBaseExpression
    {
        /// <summary>
        /// The feature regex
        /// </summary>
        private static readonly object FeatureRegex = new Regex(CodeExpression.FeatureRegexPattern, RegexOptions.Compiled);

        /// <summary>
        /// The pattern regex
        /// </summary>
        private static readonly object PatternRegex = new Regex(CodeExpression.FeatureNumberRegexPattern, RegexOptions.Compiled);
        
        /// <summary>
        /// Gets a value indicating whether [can parse].
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>
        ///   <c>true</c> if this instance can parse; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanParse(ref string expression)
        {
            return ParserExpression.RegexCanParse((Regex)PatternRegex, ref expression);
        }

        /// <summary>
        /// Parses the code into a string based on the expression.
        /// </summary>
        /// <param name="value">The code string with all the expressions.</param>
        /// <param name="argument">The code arguments.</param>
        /// <returns></returns>
        public override string Parse(string value, CodeEntityWrapper argument)
        {
            // Only the derived CodeAndFeatureEntityWrapper carries a feature; a plain wrapper
            // leaves the placeholder untouched rather than removing it.
            var codeWrapper = argument as CodeAndFeatureEntityWrapper;

            //// ignor empty strings
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            //// this pattern can only be resolved with a code and feature wrapper
            if (codeWrapper == null)
            {
                return value;
            }

            var patternMatch = ((Regex)PatternRegex).Match(value);

            //// no pattern found
            if (!patternMatch.Success)
            {
                return value;
            }

            // Group 1 and group 2 of the pattern regex hold optional custom separators around the
            // placeholder. Empty groups fall back to the default separator in GetValue.
            var pattern = patternMatch.Value;
            var preceedingSeparator = patternMatch.Groups[1].Value;
            var succeedingSeparator = patternMatch.Groups[2].Value;

            // Without a feature, the point's own first code id is used. A point with no code
            // instance removes the placeholder. AbstractPoint is dereferenced without a null check
            // here.
            if (codeWrapper.Feature == null)
            {
                //// search for the code instances of the technical point
                var pointCodeInstances = argument.TechnicalPoint.AbstractPoint.CodeInstances;

                //// we need only one code instance as reference
                var pointFirstInstance = pointCodeInstances?.FirstOrDefault();

                var pointCodeIdString = (string)pointFirstInstance?.CodeId;

                if (pointCodeIdString == null)
                {
                    return value.Replace(pattern, string.Empty);
                }

                return value.Replace(pattern, GetValue(pointCodeIdString, preceedingSeparator, succeedingSeparator));
            }

            // FeatureId is matched against the feature regex to split it into a prefix (group 1)
            // and a number (group 2).
            var featureMatch = ((Regex)FeatureRegex).Match(codeWrapper.Feature.FeatureId);

            //// get all feature instances
            var instances = codeWrapper.Feature.CodeInstances;

            //// we need only one code instance as reference
            var firstInstance = instances?.FirstOrDefault();

            var codeIdString = (string)firstInstance?.CodeId;

            if (featureMatch.Success)
            {
                // Groups.Count includes group 0, so 3 means two capture groups are defined.
                if (featureMatch.Groups.Count == 3)
                {
                    var customPattern = (string)featureMatch.Groups[1].Value;
                    var customNumber = featureMatch.Groups[2].Value;

                    //// remove leading 0
                    customNumber = customNumber.TrimStart('0');

                    if (codeIdString != null)
                    {
                        // The code id takes precedence over the feature id prefix. For example,
                        // code "TR" with number "12" gives "TR12".
                        return value.Replace(pattern, GetValue(codeIdString + customNumber, preceedingSeparator, succeedingSeparator));
                    }

                    // Without a code id, the feature id's own prefix is reused. For example,
                    // prefix "F" with number "012" gives "F12".
                    var customString = customPattern + customNumber;

                    return value.Replace(pattern, GetValue(customString, preceedingSeparator, succeedingSeparator));
                }
            }

            // The feature id did not match, so only the code id is used, without a number.
            if (codeIdString != null)
            {
                return value.Replace(pattern, GetValue(codeIdString, preceedingSeparator, succeedingSeparator));
            }

            //// search for the code instances of the technical point
            var featureCodeInstances = argument.TechnicalPoint.AbstractPoint.CodeInstances;
            
            //// we need only one code instance as reference
            var featureFirstInstance = featureCodeInstances?.FirstOrDefault();

            if (featureFirstInstance != null)
            {
                var featureCodeIdString = (string)featureFirstInstance.CodeId;

                return value.Replace(pattern, GetValue(featureCodeIdString, preceedingSeparator, succeedingSeparator));
            }

            // No source for a code was found, so the placeholder is removed.
            return value.Replace(pattern, string.Empty);
        }
    }
}
