// Stand-in for the reporting engine's text watermark writer (Telerik.Reporting.Writing.TextWatermarkWriter); compiled into the Writing part, only the
// members the parts in this repository use.
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Writing
{
    internal class TextWatermarkWriter
    {
        private readonly DocumentWriter writer;

        public TextWatermarkWriter(DocumentWriter writer)
        {
            this.writer = writer;
        }

        public void WriteWatermark(Processing.Watermark watermark, TextWatermarkPageInfo pageInfo)
        {
            var textWatermark = (Processing.TextWatermark)watermark;
            using (var format = new StringFormat())
            {
                this.writer.Document.WriteText(textWatermark.Text, pageInfo.TextBounds, 0, textWatermark.Style, format);
            }
        }
    }
}
