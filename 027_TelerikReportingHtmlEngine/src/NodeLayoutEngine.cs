/*
 * Base for the per-node layout engines. Each engine pairs an HTML node with a layout element and a
 * parent engine, and Layout fills that element within a width and a bottom limit. Create picks the
 * subclass from the node's display type and tag. InitializeLayoutElement copies the node's
 * display, tag, attributes and pixel-converted padding, border and text indent into a new element.
 * Engines set PartialLayout when their content does not fit the limit.
 */
using System;
using System.Collections.Specialized;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal abstract class NodeLayoutEngine
    {
        public abstract void Layout(IHtmlMeasureContext context, double width, double maxBottom);

        protected HtmlNode Source { get; set; }

        public IHtmlLayoutElement LayoutElement { get; protected set; }

        public NodeLayoutEngine ParentEngine { get; private set; }

        /// <summary>
        /// Set when layout stopped before all content fit within maxBottom; text engines read their
        /// parent's flag to stop early.
        /// </summary>
        public bool PartialLayout { get; set; }

        protected NodeLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine)
        {
            this.Source = source;
            this.ParentEngine = containerEngine;
        }

        /// <summary>
        /// Runs once per engine, and later calls keep the existing element. A null source yields a
        /// block element with an empty tag and no style-based measurements.
        /// </summary>
        protected void InitializeLayoutElement(IHtmlMeasureContext context)
        {
            if (this.LayoutElement == null)
            {
                this.LayoutElement = context.ElementFactory.CreateLayoutElement(this.Source);
                InitializeMeasurements(context, this.Source == null ? null : this.Source.Style, this.LayoutElement.Measurements);
                this.LayoutElement.Display = this.Source == null ? Processing.Common.Display.Block : this.Source.Display;
                this.LayoutElement.TagName = this.Source == null ? "" : this.Source.TagName;
                if (this.Source != null)
                {
                    StringDictionary attributes = this.Source.Attributes;
                    StringDictionary el_attrs = this.LayoutElement.Attributes;
                    foreach (string key in attributes.Keys)
                    {
                        el_attrs[key] = attributes[key];
                    }
                }
            }
        }

        /// <summary>
        /// Border widths are taken only for sides whose border type is not None; a width set on a
        /// borderless side is ignored.
        /// </summary>
        private static void InitializeMeasurements(IHtmlMeasureContext context, IStyle s, Measurements m)
        {
            if(s != null)
            {
                IPadding padding = s.Padding;
                m.PaddingLeft = context.PixelToGraphicalUnit(padding.Left.FPixels);
                m.PaddingRight = context.PixelToGraphicalUnit(padding.Right.FPixels);
                m.PaddingTop = context.PixelToGraphicalUnit(padding.Top.FPixels);
                m.PaddingBottom = context.PixelToGraphicalUnit(padding.Bottom.FPixels);

                IBorderStyle bstyle = s.BorderStyle;
                IBorderWidth bwidth = s.BorderWidth;
                if (bstyle.Left != BorderType.None)
                {
                    m.BorderLeft = context.PixelToGraphicalUnit(bwidth.Left.FPixels);
                }
                if (bstyle.Right != BorderType.None)
                {
                    m.BorderRight = context.PixelToGraphicalUnit(bwidth.Right.FPixels);
                }
                if (bstyle.Top != BorderType.None)
                {
                    m.BorderTop = context.PixelToGraphicalUnit(bwidth.Top.FPixels);
                }
                if (bstyle.Bottom != BorderType.None)
                {
                    m.BorderBottom = context.PixelToGraphicalUnit(bwidth.Bottom.FPixels);
                }

                m.TextIndent = context.PixelToGraphicalUnit(s.TextIndent.FPixels);
            }
        }

        /// <summary>
        /// Block nodes map to the paragraph engine (P), the list engine (UL/OL) or the generic
        /// block engine. Inline nodes map to the whitespace, text, break (BR) or generic inline
        /// engine, and list items to the list-item engine. Tag checks compare uppercase names
        /// exactly, and any other display throws NotImplementedException.
        /// </summary>
        public static NodeLayoutEngine Create(HtmlNode source, NodeLayoutEngine parentEngine)
        {
            if (Display.Block == source.Display)
            {
                if ("P" == source.TagName)
                {
                    return new ParagraphLayoutEngine(source, parentEngine);
                }
                else 
                if ("UL" == source.TagName || "OL" == source.TagName)
                {
                    return new ListLayoutEngine(source, parentEngine);
                }
                return new BlockLayoutEngine(source, parentEngine);
            }

            if (source.Display == Display.Inline)
            {
                if (source is HtmlWhitespaceNode)
                {
                    return new WhitespaceNodeLayoutEngine(source, parentEngine);
                }
                if (source is HtmlTextNode)
                {
                    return new TextLayoutEngine(source, parentEngine);
                }
                if ("BR" == source.TagName)
                {
                    return new BreakNodeLayoutEngine(source, parentEngine);
                }
                return new InlineLayoutEngine(source, parentEngine);
            }

            if (Display.ListItem == source.Display)
            {
                return new ListItemLayoutEngine(source, parentEngine);
            }

            throw new NotImplementedException("unknown node.");
        }

        /// <summary>
        /// Reports whether this engine's element or any ancestor's element already has child
        /// elements, walking up until one does or the root is reached.
        /// </summary>
        protected bool ContainsLine()
        {
            if (LayoutElement.ChildElements.Count > 0)
            {
                return true;
            }
            
            if (ParentEngine == null)
            {
                return false;
            }

            return ParentEngine.ContainsLine();
        }
    }
}
