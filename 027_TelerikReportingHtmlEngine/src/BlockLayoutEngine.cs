/*
 * Lays out a block node's children from top to bottom. Block children each get their own engine
 * and are stacked vertically. Inline content is collected into line elements through the
 * ILineManager members: NewLine opens a line, AddItem appends to it, and CompleteLine positions
 * and stores it. Layout places the block below whatever the parent has already placed, fixes its
 * width and a vertical budget, and walks the child nodes. Complete then closes any open line and
 * derives the block's height and baseline. currentLine is the state these calls share, and
 * PartialLayout stops the walk once content no longer fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    class BlockLayoutEngine : NodeLayoutEngine, ILineManager
    {
        /// <summary>
        /// The line being filled; null whenever no line is open, because CompleteLine always resets
        /// it.
        /// </summary>
        private IHtmlLayoutElement currentLine;
        /// <summary>
        /// Bottom limit for children, measured inside this block: maxBottom minus the block's Top
        /// and PadTop. For example, 500 - 40 - 10 gives 450.
        /// </summary>
        private double childMaxBottom;
        /// <summary>
        /// -1 means not yet initialized; InitializeLinePadding turns it into 0 on the first Layout.
        /// </summary>
        private float linePadding = -1;

        public BlockLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine)
            : base(source, containerEngine)
        {
        }

        double ILineManager.RemainingClientWidth
        {
            // Requires an open line. Example: ClientWidth 300, line width 120 and indent 20 leave
            // 160. The indent is subtracted separately because it is only added into Width when
            // the line completes.
            get { return this.LayoutElement.Measurements.ClientWidth - (this.currentLine.Measurements.Width + this.currentLine.Measurements.TextIndent); }
        }

        bool ILineManager.ExistsCurrentLine
        {
            get { return null != this.currentLine; }
        }

        void ILineManager.NewLine(IHtmlMeasureContext context)
        {
            double margin = 0;
            double bottomEdge = 0;

            // The new line starts under the last placed child plus that child's bottom margin. A
            // child with bottom 50 and margin 10 puts the line at Top 60; with no children it
            // starts at 0.
            var parentElementChildCount = this.LayoutElement.ChildElements.Count;
            if (parentElementChildCount > 0)
            {
                bottomEdge = this.LayoutElement.ChildElements[parentElementChildCount - 1].Measurements.Bottom;

                margin = this.LayoutElement.ChildElements[parentElementChildCount - 1].Measurements.MarginBottom;
            }

            this.currentLine = context.ElementFactory.CreateLayoutElement(null);
            this.currentLine.Display = Display.Line;

            this.currentLine.Measurements.PaddingLeft = this.linePadding;
            this.currentLine.Measurements.PaddingRight = this.linePadding;
            // The starting width covers the padding on both sides, so items added later accumulate
            // after it.
            this.currentLine.Measurements.Width = 2 * this.linePadding;

            this.currentLine.Measurements.Top = bottomEdge + margin;

            if (this.LayoutElement.ChildElements.Count == 0)
            {
                // apply indent only to the first line generated for the block
                this.currentLine.Measurements.TextIndent = this.LayoutElement.Measurements.TextIndent;
            }
        }

        void ILineManager.AddItem(IHtmlLayoutElement childElement)
        {
            // Items are only collected here. Width sums, while Height and Baseline take the
            // largest value seen; horizontal and vertical placement waits for CompleteLine.
            this.currentLine.ChildElements.Add(childElement);
            this.currentLine.Measurements.Width += childElement.Measurements.Width;
            this.currentLine.Measurements.Height = Math.Max(this.currentLine.Measurements.Height, childElement.Measurements.Height);
            this.currentLine.Baseline = Math.Max(this.currentLine.Baseline, childElement.Baseline);
        }

        void ILineManager.CompleteLine(IHtmlMeasureContext context)
        {
            if (this.currentLine.ChildElements.Count > 0)
            {
                // The indent joins the width only now, so alignment below treats the indented line
                // as wider.
                this.currentLine.Measurements.Width += this.currentLine.Measurements.TextIndent;
                double x = this.currentLine.Measurements.TextIndent;
                foreach (IHtmlLayoutElement childElement in this.currentLine.ChildElements)
                {
                    childElement.Measurements.Left = x;
                    // Baselines are aligned: a line baseline of 12 and a child baseline of 9 put
                    // the child at Top 3.
                    childElement.Measurements.Top = this.currentLine.Baseline - childElement.Baseline;
                    x += childElement.Measurements.Width;
                }

                double lineOffset = 0.0;

                // Alignment values other than the three listed leave the offset at 0. Example with
                // ClientWidth 300 and line width 200: Right gives 100 and Center gives 50. A line
                // wider than the client area is clamped to 0.
                switch (this.Source.Style.TextAlign)
                {
                    case HorizontalAlign.Left:
                        lineOffset += 0.0;
                        break;
                    case HorizontalAlign.Right:
                        lineOffset += Math.Max(0.0, this.LayoutElement.Measurements.ClientWidth - this.currentLine.Measurements.Width);
                        break;
                    case HorizontalAlign.Center:
                        lineOffset += Math.Max(0.0, (this.LayoutElement.Measurements.ClientWidth - this.currentLine.Measurements.Width) / 2.0);
                        break;
                }

                this.currentLine.Measurements.Left = lineOffset;

                // A line that fits within childMaxBottom is kept; an overflowing line is also kept
                // when ContainsLine() is false. Otherwise the line is discarded and PartialLayout
                // is raised, which makes Layout skip the remaining children.
                if (this.currentLine.Measurements.Bottom <= this.childMaxBottom || !this.ContainsLine())
                {
                    this.LayoutElement.ChildElements.Add(this.currentLine);
                }
                else
                {
                    this.PartialLayout = true;
                }
            }
            // Cleared whether or not the line was stored, so a line with no items simply
            // disappears.
            this.currentLine = null;
        }

        BlockLayoutEngine ILineManager.GetContainingBlock()
        {
            return this;
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            this.InitializeLayoutElement(context);
            this.InitializeLinePadding(context);

            double margin = 0;
            bool parentIsBody = false;
            double bottomEdge = 0;

            // The block is positioned after the last element already placed in the parent.
            // parentIsBody only holds when the parent has no children yet and the parent is itself
            // the top engine.
            if (this.ParentEngine != null)
            {
                var childElements = this.ParentEngine.LayoutElement.ChildElements;
                if (childElements.Count > 0)
                {
                    bottomEdge = childElements[childElements.Count - 1].Measurements.Bottom;
                    margin = childElements[childElements.Count - 1].Measurements.MarginBottom;
                }
                else if (this.ParentEngine.ParentEngine == null)
                {
                    parentIsBody = true;
                }
            }

            // Margins collapse instead of adding up: a previous bottom margin of 13 and an own top
            // margin of 10 give a gap of 13. The first child of the top engine gets no top margin
            // at all.
            if (parentIsBody)
            {
                margin = 0;
            }
            else
            {
                margin = Math.Max(margin, this.LayoutElement.Measurements.MarginTop);
            }

            this.LayoutElement.Measurements.Top = bottomEdge + margin;

            this.LayoutElement.Measurements.Width = width;
            // Must follow setting Top, since the budget is relative to this block's own position.
            this.childMaxBottom = maxBottom - this.LayoutElement.Measurements.Top - this.LayoutElement.Measurements.PadTop;

            foreach (HtmlNode childNode in this.Source.ChildNodes)
            {
                // Stops as soon as a child or line has overflowed.
                if (this.PartialLayout)
                    break;
                switch (childNode.Display)
                {
                    case Display.Inline:
                        // Inline children get width and maxBottom of 0 and are not added here.
                        // Their output reaches this block only through the ILineManager members.
                        // Display.None children are laid out like blocks.
                        var childEngine = NodeLayoutEngine.Create(childNode, this);
                        childEngine.Layout(context, width: 0, maxBottom: 0);
                        break;
                    case Display.Block:
                    case Display.None:
                        this.LayoutChildNode(context, childNode);
                        break;
                }
            }

            // Also closes the last open line, which would otherwise be lost.
            this.Complete(context);
        }

        private void InitializeLinePadding(IHtmlMeasureContext context)
        {
            if (this.linePadding == -1)
            {
                this.linePadding = 0;
            }
        }

        /// <summary>
        /// The child gets the client width and the remaining budget. Its PartialLayout overwrites
        /// this engine's flag. A child of zero height is not added, so it does not shift the Top of
        /// the next sibling.
        /// </summary>
        public void LayoutChildNode(IHtmlMeasureContext context, HtmlNode childNode)
        {
            var childEngine = NodeLayoutEngine.Create(childNode, this);
            childEngine.Layout(context, this.LayoutElement.Measurements.ClientWidth, this.childMaxBottom);
            this.PartialLayout = childEngine.PartialLayout;

            if (childEngine.LayoutElement.Measurements.Height > 0)
            {
                this.LayoutElement.ChildElements.Add(childEngine.LayoutElement);
            }
        }

        /// <summary>
        /// Height is PadTop + last child's Bottom + its bottom margin + PadBottom; for example, 5 +
        /// 100 + 13 + 5 = 123. The top engine ignores that last margin. With no children, Height
        /// and Baseline are left unchanged.
        /// </summary>
        void Complete(IHtmlMeasureContext context)
        {
            ILineManager lineManager = this;
            if (lineManager.ExistsCurrentLine)
            {
                lineManager.CompleteLine(context);
            }

            IList<IHtmlLayoutElement> childElements = this.LayoutElement.ChildElements;
            if (childElements.Count > 0)
            {
                var firstChild = childElements[0];
                var lastChild = childElements[childElements.Count - 1];

                double lastChildMargin = lastChild.Measurements.MarginBottom;
                if (this.ParentEngine == null)
                {
                    lastChildMargin = 0;
                }
                this.LayoutElement.Measurements.Height = this.LayoutElement.Measurements.PadTop
                                                            + (lastChild.Measurements.Bottom + lastChildMargin)
                                                            + this.LayoutElement.Measurements.PadBottom;

                // Baseline comes from the first child: PadTop 5, first child Top 0 and baseline 12
                // give 17.
                this.LayoutElement.Baseline = this.LayoutElement.Measurements.PadTop + firstChild.Measurements.Top + firstChild.Baseline;
            }
        }
    }
}
