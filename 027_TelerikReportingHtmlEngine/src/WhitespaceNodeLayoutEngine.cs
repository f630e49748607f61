/*
 * Lays out a whitespace node as text, but only when a line is already open, so whitespace between
 * block-level content never starts a new line.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    internal class WhitespaceNodeLayoutEngine : TextLayoutEngine
    {
        public WhitespaceNodeLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine) : base(source, containerEngine)
        {
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            //if whitespace are between block or ul elements
            if (!this.LineManager.ExistsCurrentLine)
            {
                return;
            }
            base.Layout(context, width, maxBottom);
        }
    }
}
