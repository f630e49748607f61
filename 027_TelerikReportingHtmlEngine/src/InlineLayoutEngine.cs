/*
 * Lays out an inline HTML node as a layout element on the current line, acting as the line manager
 * for its own children. Inline children lay out through this engine and are appended to its
 * element. A block or inline-block child closes the current line and is handed to the containing
 * block engine. When a line completes while the element has content, the element is cut in two:
 * the finished piece loses its right border and padding and is added to the parent's line, and a
 * fresh piece with no left border or padding starts on the next line. Other line calls are
 * forwarded to the container engine.
 */
using System;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal class InlineLayoutEngine : NodeLayoutEngine, ILineManager
    {
        private readonly ILineManager lineManager;
        private IHtmlLayoutElement previousLayoutElement;

        public InlineLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine)
            : base(source, containerEngine)
        {
            // The container engine must implement ILineManager; otherwise this cast throws when
            // the engine is constructed.
            this.lineManager = (ILineManager)containerEngine;
        }

        protected ILineManager LineManager
        {
            get
            {
                return lineManager;
            }
        }

        bool ILineManager.ExistsCurrentLine
        {
            get
            {
                return LineManager.ExistsCurrentLine;
            }
        }

        /// <summary>
        /// Children see the parent's remaining width minus what this element already occupies,
        /// floored at zero: 100 remaining with a 30-wide element leaves 70.
        /// </summary>
        double ILineManager.RemainingClientWidth
        {
            get
            {
                return Math.Max(0, LineManager.RemainingClientWidth - (double)LayoutElement.Measurements.Width);
            }
        }
        
        void ILineManager.NewLine(IHtmlMeasureContext context)
        {
            LineManager.NewLine(context);
        }

        void ILineManager.CompleteLine(IHtmlMeasureContext context)
        {
            // With no children yet there is nothing to split, and only the parent's line is
            // completed.
            if (this.LayoutElement.ChildElements.Count > 0)
            {
                this.LayoutElement.Style.BorderStyle.Right = BorderType.None;
                this.LayoutElement.Style.Padding.Right = Unit.Zero;
                this.LayoutElement.Measurements.BorderRight = 0;
                this.LayoutElement.Measurements.PaddingRight = 0;
                this.LayoutElement.IsEndElement = false;
                CompleteLayoutElement();

                // The finished piece is added before the parent completes its line, so the piece
                // lands on the line being closed.
                LineManager.AddItem(LayoutElement);

                previousLayoutElement = LayoutElement;
                LayoutElement = null;
                InitializeLayoutElement(context);
                
                LayoutElement.Style.BorderStyle.Left = BorderType.None;
                LayoutElement.Style.Padding.Left = Unit.Zero;
                LayoutElement.Measurements.BorderLeft = 0;
                LayoutElement.Measurements.PaddingLeft = 0;
                LayoutElement.IsStartElement = false;
                // The new piece starts with only its padding width, and AddItem grows it from
                // there.
                LayoutElement.Measurements.Width =
                    LayoutElement.Measurements.PadLeft +
                    LayoutElement.Measurements.PadRight;
            }
            LineManager.CompleteLine(context);
            // Picks up the parent's partial-layout flag, so a parent that stops layout mid-line
            // also stops this engine's child loop.
            PartialLayout = ParentEngine.PartialLayout;
        }


        /// <summary>
        /// Places children left to right from 0 and aligns their baselines: with ClientBaseline 12,
        /// a child with baseline 9 gets Top 3. Width is the padding plus the children's total
        /// width, and height is the padding plus the lowest child bottom.
        /// </summary>
        private void CompleteLayoutElement()
        {
            double left = 0;
            double contentHeight = 0;
            foreach (IHtmlLayoutElement childElement in LayoutElement.ChildElements)
            {
                childElement.Measurements.Left = left;
                childElement.Measurements.Top = LayoutElement.ClientBaseline - childElement.Baseline;

                left += childElement.Measurements.Width;
                contentHeight = Math.Max(contentHeight, childElement.Measurements.Bottom);
            }

            LayoutElement.Measurements.Width =
                LayoutElement.Measurements.PadLeft + left + LayoutElement.Measurements.PadRight;
            LayoutElement.Measurements.Height =
                LayoutElement.Measurements.PadTop + contentHeight + LayoutElement.Measurements.PadBottom;
        }

        BlockLayoutEngine ILineManager.GetContainingBlock()
        {
            return LineManager.GetContainingBlock();
        }

        /// <summary>
        /// The element's baseline is the largest PadTop + child baseline, so the child with the
        /// tallest ascent sets it.
        /// </summary>
        void ILineManager.AddItem(IHtmlLayoutElement childElement)
        {
            LayoutElement.ChildElements.Add(childElement);
            LayoutElement.Measurements.Width += childElement.Measurements.Width;
            LayoutElement.Baseline = Math.Max(
                LayoutElement.Baseline, 
                LayoutElement.Measurements.PadTop + childElement.Baseline);
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
	    {
            InitializeLayoutElement(context);

            // Width starts at the padding so that each AddItem adds onto it.
            LayoutElement.Measurements.Width = 
                LayoutElement.Measurements.PadLeft + 
                LayoutElement.Measurements.PadRight;

            foreach (HtmlNode childNode in base.Source.ChildNodes)
		    {
		        switch(childNode.Display)
		        {
                    case Display.Inline:
                        // Passing this engine as container routes the child's line calls back
                        // through this engine, which can then split the element.
                        NodeLayoutEngine childEngine = NodeLayoutEngine.Create(childNode, this);
                        childEngine.Layout(context, 0, 0);
                        break;

                    case Display.InlineBlock: 
                    case Display.Block:
                        ILineManager lineManager = this;
                        if (lineManager.ExistsCurrentLine)
                        {
                            // A block child cannot share a line, so the open line is closed first;
                            // if that stops the layout, the child is not laid out.
                            lineManager.CompleteLine(context);
                            if (PartialLayout) break;
                        }

                        // Copies to the block child each UseParentValue property this node sets
                        // and the child does not, so styling inherited from the inline node
                        // reaches the block.
                        StyleProvider.Copy(Source, childNode, (ReportProperty property) => property.UseParentValue
                            && Source.ShouldSerializeProperty(property)
                            && !childNode.ShouldSerializeProperty(property));

                        var blockEngine = lineManager.GetContainingBlock();
                        blockEngine.LayoutChildNode(context, childNode);
                        PartialLayout = blockEngine.PartialLayout;
                        break;
                }

		        if (PartialLayout) break;
		    }

            // An empty element, for example when every child was already flushed by a line split,
            // is not added. The last flushed piece regains IsEndElement, which the split had
            // cleared.
            if (LayoutElement.ChildElements.Count == 0)
            {
                if(previousLayoutElement!=null)
                    previousLayoutElement.IsEndElement = true;
                return;
            }

            CompleteLayoutElement();

            // The final piece goes onto the parent's current line.
            LineManager.AddItem(LayoutElement);
        }
    }
}
