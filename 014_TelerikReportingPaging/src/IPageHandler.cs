/*
 * Receives paged output as a series of calls. The document is started and ended with an output
 * flag, pages are opened with their settings and then closed, and elements are started and ended
 * with their page info. Watermarks are added through their own call.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Expressions;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Paging
{
    interface IPageHandler
    {
        void StartDocument(bool output);
        void EndDocument(bool output);
        void StartPage(PageSettings settings);
        void EndPage();
        void StartElement(VisualElement element, ElementPageInfo info);
        void EndElement(VisualElement element, ElementPageInfo info);
        void AddWatermark(Processing.Watermark watermark, WatermarkPageInfo info);
    }
}
