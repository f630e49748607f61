namespace Alrinor.Sprout.Dom.Coding
{
    using System.Text.RegularExpressions;

    internal abstract partial class CodeNameBaseExpression
    {
        /// <summary>
        /// The key of the technical point placeholders (&lt;v2:TPI:...&gt;).
        /// </summary>
        protected const string PrefixKey = "TPI";

        /// <summary>
        /// $FEATURENUMBER$, or $FEATURENUMBER(before|after)$ with custom separators before (group 1)
        /// and after (group 2) the value. Expressions with a placeholder of their own hide it.
        /// </summary>
        protected static readonly Regex PatternRegex = new Regex(@"\$FEATURENUMBER(?:\((.*?)\|(.*?)\))?\$", RegexOptions.Compiled);
    }
}
