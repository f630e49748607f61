/*
 * Block engines for paragraphs and lists that set element-specific margins and then hand over to
 * BlockLayoutEngine.Layout. Both use top and bottom margins of 1.33 times the em size of the
 * node's font. A list does this only when it has no parent list, so nested lists add no extra
 * vertical space. Lists also record the width reserved for their symbols, converted from a fixed
 * pixel padding. InitializeLayoutElement runs first so the margins are set on the element the base
 * layout positions.
 */
using Telerik.Reporting.Processing.Common;
using IO = System.IO;
using XML = System.Xml;
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    internal class ParagraphLayoutEngine : BlockLayoutEngine
    {
        public ParagraphLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine)
            : base(source, containerEngine)
        {
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            // With an em size of 12 units, both margins become 15.96.
            var width13pt = 1.33f * context.GetEmSizeGraphicalUnits(this.Source.Style.Font);

            this.InitializeLayoutElement(context);

            this.LayoutElement.Measurements.MarginTop = width13pt;
            this.LayoutElement.Measurements.MarginBottom = width13pt;

            base.Layout(context, width, maxBottom);
        }
    }

    internal class ListLayoutEngine : BlockLayoutEngine
    {
        public const int ListLeftPadding = 40;

        /// <summary>
        /// Set on every Layout call from ListLeftPadding pixels converted to graphical units; it is
        /// 0 before the first call.
        /// </summary>
        private float listSymbolWidth;

        public ListLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine)
            : base(source, containerEngine)
        {
        }

        public float ListSymbolWidth
        {
            get
            {
                return this.listSymbolWidth;
            }
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            this.InitializeLayoutElement(context);

            // Margins are applied only for an outermost list.
            var parentList = HtmlListNode.GetParentListNode(this.Source);
            if (parentList == null)
            {
                var width13pt = 1.33f * context.GetEmSizeGraphicalUnits(this.Source.Style.Font);
                this.LayoutElement.Measurements.MarginTop = width13pt;
                this.LayoutElement.Measurements.MarginBottom = width13pt;
            }

            this.listSymbolWidth = context.PixelToGraphicalUnit(ListLeftPadding);

            base.Layout(context, width, maxBottom);
        }
    }
}
