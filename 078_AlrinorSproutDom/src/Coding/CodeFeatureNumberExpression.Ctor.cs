/*
 * Builds the expression shown as the literal token $CODEFEATURENUMBER$ at the given display index,
 * with a localized description.
 */
namespace Alrinor.Sprout.Dom.Coding
{
    using Alrinor.Sprout.Dom.Properties;

    internal sealed partial class CodeFeatureNumberExpression
    {
        public CodeFeatureNumberExpression(int displayIndex)
            : base(displayIndex)
        {
            DisplayPattern = "$CODEFEATURENUMBER$";
            Description = Resources.CodeFeatureNumberExpression;
        }
    }
}
