/*
 * Text node for collapsed whitespace: its text is always a single space and its tag is
 * "#WHITESPACE".
 */
namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlWhitespaceNode : HtmlTextNode
    {
        public HtmlWhitespaceNode()
            : base("#WHITESPACE", " ")
        {
        }
    }
}
