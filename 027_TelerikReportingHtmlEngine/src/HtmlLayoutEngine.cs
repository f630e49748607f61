/*
 * Entry point for laying out a root HTML node. It builds the engine for the node, lays it out
 * within the bounds' width, places the result at the bounds' origin and, only when layout
 * completed fully, shifts it down for middle or bottom vertical alignment.
 */
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal static class HtmlLayoutEngine
    {
        public static IHtmlLayoutElement Layout(IHtmlMeasureContext context
            , RectangleF bounds
            , IStyle rootStyle
            , HtmlNode node
            , bool canGrow)
        {
            NodeLayoutEngine engine = NodeLayoutEngine.Create(node, null);
            // With canGrow the height limit is effectively unbounded, so bounds.Height never cuts
            // the content short.
            float height = canGrow ? float.MaxValue : bounds.Height;
            engine.Layout(context, bounds.Width, height);

            IHtmlLayoutElement e = engine.LayoutElement;
            e.Measurements.Left = bounds.X;
            e.Measurements.Top = bounds.Y;

            if (!engine.PartialLayout)
            {
                switch (rootStyle.VerticalAlign)
                {
                    case VerticalAlign.Middle:
                        // Example: bounds height 100 and content 40 give an offset of 30; content
                        // taller than the bounds clamps to 0.
                        e.Measurements.Top += System.Math.Max(bounds.Height - e.Measurements.Height, 0)/2;
                        break;
                    case VerticalAlign.Bottom:
                        e.Measurements.Top += System.Math.Max(bounds.Height - e.Measurements.Height, 0);
                        break;
                }
            }

            return engine.LayoutElement;
        }
    }
}
