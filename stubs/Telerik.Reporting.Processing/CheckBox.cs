// Stand-in for the reporting engine's processing element tree (processed check box); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Drawing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public class CheckBox : TextItemBase, IImageContainer
    {
        public ContentAlignment CheckAlign { get; set; } = ContentAlignment.MiddleLeft;

        public ImageInfo ImageInfo { get; set; }

        internal RectangleRF CheckRectangle { get; set; }

        internal RectangleRF TextRectangle { get; set; }
    }
}
