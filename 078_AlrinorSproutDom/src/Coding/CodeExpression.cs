namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// The placeholders of code name templates.
    /// </summary>
    internal static class CodeExpression
    {
        /// <summary>
        /// Replaced by the attribute values of the point's first code instance.
        /// </summary>
        public const string Attributes = "$CODEATTRIBUTES$";

        /// <summary>
        /// Splits a feature id into its prefix (group 1) and its trailing number (group 2).
        /// </summary>
        public const string FeatureRegexPattern = @"^(.*?)(\d+)$";

        /// <summary>
        /// $CODEFEATURENUMBER$, or $CODEFEATURENUMBER(before|after)$ with custom separators before
        /// (group 1) and after (group 2) the value.
        /// </summary>
        public const string FeatureNumberRegexPattern = @"\$CODEFEATURENUMBER(?:\((.*?)\|(.*?)\))?\$";
    }
}
