// Stand-in for the reporting engine's processing element tree (one laid-out line of text); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    public class TextLine : LayoutElement
    {
        public string Text { get; set; } = string.Empty;

        public RectangleF TextBounds { get; set; }

        internal RectangleRF TextBoundingRect { get; set; }
    }
}
