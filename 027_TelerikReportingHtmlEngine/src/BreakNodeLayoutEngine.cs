/*
 * Lays out a BR node. It makes sure a line is open, appends a line-break text element sized to the
 * font's line height and baseline, then completes that line so that following content starts on a
 * fresh one.
 */
using System;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal class BreakNodeLayoutEngine : TextLayoutEngine
    {
        public BreakNodeLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine) : base(source, containerEngine)
        {
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            if (!this.LineManager.ExistsCurrentLine)
            {
                this.LineManager.NewLine(context);
            } 

            Telerik.Reporting.Drawing.IStyle style = this.Source.Style;
            Telerik.Reporting.Drawing.IFont font = style.Font;

            ITextLayoutElement breakNodeElement = context.ElementFactory.CreateTextLayoutElement(this.Source);
            // The break element is given a small nonzero width of 0.02 rather than a measured one.
            this.InitTextElement(breakNodeElement, Environment.NewLine, 0.02f, context.CalculateLineHeight(font), context.CalculateBaseline(font));

            this.LineManager.AddItem(breakNodeElement);

            this.LineManager.CompleteLine(context);
        }
    }
}
