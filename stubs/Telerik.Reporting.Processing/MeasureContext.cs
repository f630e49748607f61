// Stand-in for the reporting engine's measuring context of a render (Telerik.Reporting.Processing.MeasureContext); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public class MeasureContext : IMeasureContext
    {
        private const double MmPerPoint = 25.4 / 72;

        public bool AlwaysSplitText { get; set; }

        /// <summary>
        /// The line spacing of the font, in millimetres.
        /// </summary>
        public double CalculateLineHeight(IFont font)
        {
            using (Font gdiFont = font.ToGdiFont())
            {
                FontFamily family = gdiFont.FontFamily;
                return gdiFont.SizeInPoints * MmPerPoint * family.GetLineSpacing(gdiFont.Style) / family.GetEmHeight(gdiFont.Style);
            }
        }

        public void Dispose()
        {
        }
    }
}
