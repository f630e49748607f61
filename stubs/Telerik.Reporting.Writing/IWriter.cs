// Stand-in for the reporting engine's receiver of the paged output (Telerik.Reporting.Writing.IWriter); compiled into the Writing part, only the
// members the parts in this repository use.
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Writing
{
    internal interface IWriter
    {
        void WriteStartDocument();

        void WriteEndDocument();

        void WriteStartPage(PageSettings settings);

        void WriteEndPage();

        void WriteWatermark(Processing.Watermark watermark, WatermarkPageInfo pageInfo);

        void WriteStartElement(VisualElement element, ElementPageInfo pageInfo);

        void WriteEndElement(VisualElement element, ElementPageInfo pageInfo);
    }
}
