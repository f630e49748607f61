/*
 * Lays out one list item as two parts. A block engine lays out the item's content, narrowed by the
 * symbol width of the nearest enclosing list engine, and a separately measured marker is placed to
 * the content's left. Both parts are aligned on a shared baseline, and the item is stacked below
 * the parent's last child. PartialLayout reports overflow, and no children are added when the
 * content is empty or the marker crosses the height limit.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal class ListItemLayoutEngine : NodeLayoutEngine
    {
        public const int ListItemMarkerRightMargin = 5;
        private IListItemMarkerLayoutElement markerElement;
        private NodeLayoutEngine contentLayoutEngine;

        /// <summary>
        /// Walks up the parent chain to the nearest ListLayoutEngine and returns its
        /// ListSymbolWidth; throws if no ancestor is a list engine.
        /// </summary>
        private float GetMarkerWidth()
        {
			ListLayoutEngine l = null;

			for (NodeLayoutEngine n = this.ParentEngine; n != null; n = n.ParentEngine)
			{
				if (n is ListLayoutEngine)
				{
					l = (ListLayoutEngine)n;
					break;
				}
			}

			if(l == null)
			{
				throw new Exception("List item must be in list.");
			}

            return l.ListSymbolWidth;
        }

        public ListItemLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine) : base(source, containerEngine)
        {
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            this.InitializeLayoutElement(context);

            this.LayoutElement.Measurements.Width = width;

            double marginAbove = 0;

            double top = 0;
            if (this.ParentEngine != null)
            {
                IList<IHtmlLayoutElement> parentChildren = this.ParentEngine.LayoutElement.ChildElements;
                if (parentChildren.Count > 0)
                {
                    top = parentChildren[parentChildren.Count - 1].Measurements.Bottom;
                    marginAbove = parentChildren[parentChildren.Count - 1].Measurements.MarginBottom;
                }
            }
            // Adjoining margins collapse. The item sits at the previous sibling's bottom plus the
            // larger of that sibling's bottom margin and this item's top margin, so margins of 8
            // and 5 give a gap of 8.
            marginAbove = System.Math.Max(marginAbove, this.LayoutElement.Measurements.MarginTop);

            this.LayoutElement.Measurements.Top = top + marginAbove;

            // Height available to the content, measured from this item's top and top padding.
            double maxBottomForMe = maxBottom - this.LayoutElement.Measurements.Top - this.LayoutElement.Measurements.PadTop;

            float markerWidth = this.GetMarkerWidth();


            // Content uses a block engine for the same source node with this engine as its parent,
            // laid out in the width left after the marker.
            this.contentLayoutEngine = new BlockLayoutEngine(this.Source, this);
            this.contentLayoutEngine.Layout(context, this.LayoutElement.Measurements.Width - markerWidth, maxBottomForMe);

            this.contentLayoutEngine.LayoutElement.Display = Display.Block;
            this.contentLayoutEngine.LayoutElement.TagName = "";
            this.contentLayoutEngine.LayoutElement.Measurements.Left = markerWidth;

            this.markerElement = this.CreateListItemMarker(context);
            this.markerElement.Measurements.Left = this.CalculateMarkerLeft();

            // The shared baseline is the larger of the content and marker baselines, below the top
            // padding. Each part is then shifted so its own baseline lands on the item's client
            // baseline.
            this.LayoutElement.Baseline = this.LayoutElement.Measurements.PadTop + Math.Max(this.contentLayoutEngine.LayoutElement.Baseline, this.markerElement.Baseline);

            this.contentLayoutEngine.LayoutElement.Measurements.Top = this.LayoutElement.ClientBaseline - this.contentLayoutEngine.LayoutElement.Baseline;
            this.markerElement.Measurements.Top = this.LayoutElement.ClientBaseline - this.markerElement.Baseline;

            // Set before the early returns, so callers still see overflow when no children are
            // added.
            this.PartialLayout = contentLayoutEngine.PartialLayout || markerElement.Measurements.Bottom > maxBottomForMe;

            // Empty content adds no children and leaves the item's height unset.
            if (this.contentLayoutEngine.LayoutElement.Measurements.Height == 0)
            {
                return;
            }

            if (this.markerElement.Measurements.Bottom > maxBottomForMe)
            {
                return;
            }

            this.LayoutElement.ChildElements.Add(this.contentLayoutEngine.LayoutElement);
            this.LayoutElement.ChildElements.Add(this.markerElement);

            this.LayoutElement.Measurements.Height = Math.Max(this.markerElement.Measurements.Bottom, this.contentLayoutEngine.LayoutElement.Measurements.Bottom);
        }

        /// <summary>
        /// Builds the marker from the item's symbol text and font, with underline forced off, and
        /// measures its width with no size limit. Height and baseline come from the font's line
        /// metrics, and a 5-pixel right margin separates it from the content.
        /// </summary>
        private IListItemMarkerLayoutElement CreateListItemMarker(IHtmlMeasureContext context)
        {
            HtmlListItemNode htmlListItemNode = (HtmlListItemNode)this.Source;

            IListItemMarkerLayoutElement markerElement = context.ElementFactory.CreateListItemMarkerLayoutElement();
            markerElement.IsSymbol = htmlListItemNode.ParentList is HtmlUnorderedListNode;
            markerElement.Text = htmlListItemNode.ItemSymbol;

            Telerik.Reporting.Drawing.IStyle liStyle = htmlListItemNode.Style;
            markerElement.Style.Font.Bold = liStyle.Font.Bold;
            markerElement.Style.Font.Italic = liStyle.Font.Italic;
            markerElement.Style.Font.Underline = false;
            markerElement.Style.Font.Name = liStyle.Font.Name;
            markerElement.Style.Font.Size = liStyle.Font.Size;
            markerElement.Style.Color = liStyle.Color;
            using (StringFormat stringFormat = context.CreateMeasureStringFormat())
            {
                Telerik.Reporting.Drawing.IFont font = markerElement.Style.Font;
                int charactersMeasured = 0;
                int linesFileld = 0;
                SizeF textMeasurements =
                  context.MeasureString(markerElement.Text, font,
                                        new SizeF(float.MaxValue, float.MaxValue), stringFormat,
                                        out charactersMeasured, out linesFileld);

                markerElement.Measurements.Width = textMeasurements.Width;
                markerElement.Measurements.Height = context.CalculateLineHeight(font);
                markerElement.Baseline = context.CalculateBaseline(font);
            }

            markerElement.Measurements.MarginRight = context.PixelToGraphicalUnit(5);

            return markerElement;
        }

        /// <summary>
        /// Places the marker so that its right margin ends where the content's first child begins.
        /// Example: content left 20, first child left 0, marker width 8 and margin 2 give 10.
        /// Without children only the content's left is used.
        /// </summary>
        private double CalculateMarkerLeft()
        {
            double markerLeft = 0;
            markerLeft += this.contentLayoutEngine.LayoutElement.Measurements.Left;
            if (this.contentLayoutEngine.LayoutElement.ChildElements.Count > 0)
            {
                markerLeft += this.contentLayoutEngine.LayoutElement.ChildElements[0].Measurements.Left;
            }

            return markerLeft - this.markerElement.Measurements.Width - this.markerElement.Measurements.MarginRight;
        }
    }
}
