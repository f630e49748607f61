// Stand-in for the reporting engine's picture watermark writer (Telerik.Reporting.Writing.PictureWatermarkWriter); the renderer is not rebuilt: the picture is not drawn; compiled into the Writing part, only the
// members the parts in this repository use.
using Telerik.Reporting.Paging;

namespace Telerik.Reporting.Writing
{
    internal class PictureWatermarkWriter
    {
        public PictureWatermarkWriter(DocumentWriter writer)
        {
        }

        public void WriteWatermark(Processing.Watermark watermark, PictureWatermarkPageInfo pageInfo)
        {
        }
    }
}
