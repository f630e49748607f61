/*
 * Page handler for real output: it forwards each page, element and watermark callback from the
 * pager to an IWriter, in the order the pager issues them. Document start and end markers are
 * written only when the pager passes output as true. The end of the document always records the
 * processed page count, the rendered page number and the output page count in the shared rendering
 * context dictionary for the caller.
 */
using System.Collections;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Writing;

namespace Telerik.Reporting.BaseRendering
{
    using Telerik.Reporting.Processing;

    internal class PageHandler : IPageHandler
    {
        private readonly Hashtable renderingContext;
        private readonly ContextSettings pageContext;
        private readonly IWriter writer;

        #region Constructors
        public PageHandler(Hashtable renderingContext, ContextSettings pageContext, IWriter writer)
        {
            this.renderingContext = renderingContext;
            this.pageContext = pageContext;
            this.writer = writer;
        }
        #endregion

        #region IPageHandler members
        void IPageHandler.StartDocument(bool output)
        {
            if (output)
            {
                writer.WriteStartDocument();
            }
        }

        void IPageHandler.EndDocument(bool output)
        {
            if (output)
            {
                writer.WriteEndDocument();
            }
            // These counters are stored even when output is false and nothing was written, so
            // callers can read them after any pass.
            renderingContext["ProcessedPageCount"] = pageContext.ProcessedPageCount;
            renderingContext["RenderPageNumber"] = pageContext.RenderPageNumber;
            renderingContext["OutputPageCount"] = pageContext.OutputPageCount;
        }

        void IPageHandler.StartPage(PageSettings settings)
        {
            writer.WriteStartPage(settings);
        }

        void IPageHandler.EndPage()
        {
            writer.WriteEndPage();
        }

        void IPageHandler.StartElement(VisualElement element, ElementPageInfo info)
        {
            writer.WriteStartElement(element, info);
        }

        void IPageHandler.EndElement(VisualElement element, ElementPageInfo info)
        {
            writer.WriteEndElement(element, info);
        }

        void IPageHandler.AddWatermark(Watermark watermark, WatermarkPageInfo info)
        {
            writer.WriteWatermark(watermark, info);
        }
        #endregion
    }
}
