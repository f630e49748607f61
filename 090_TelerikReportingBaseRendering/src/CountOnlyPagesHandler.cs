/*
 * Page handler for passes that only count pages. Every page, element and watermark callback is
 * ignored. At the end of the document, the pager's processed page count is copied into the shared
 * rendering context dictionary so the caller can read it after rendering.
 */
using System.Collections;
using Telerik.Reporting.Paging;


namespace Telerik.Reporting.BaseRendering
{
    using Telerik.Reporting.Processing;

    internal class CountOnlyPagesHandler : IPageHandler
    {
        private readonly Hashtable renderingContext;
        private readonly ContextSettings pageContext;

        /// <summary>
        /// Reads the live value from the pager context, so it reflects the pages processed so far
        /// rather than a stored copy.
        /// </summary>
        public int PageCount
        {
            get { return this.pageContext.ProcessedPageCount; }
        }

        #region Constructors
        public CountOnlyPagesHandler(Hashtable renderingContext, ContextSettings pageContext)
        {
            this.renderingContext = renderingContext;
            this.pageContext = pageContext;
        }
        #endregion

        #region IPageHandler members
        public void StartDocument(bool output)
        {
        }

        public void EndDocument(bool output)
        {
            this.renderingContext["ProcessedPageCount"] = this.pageContext.ProcessedPageCount;
        }

        public void StartPage(PageSettings settings)
        {
        }

        public void EndPage()
        {
        }

        public void StartElement(VisualElement element, ElementPageInfo info)
        {
        }

        public void EndElement(VisualElement element, ElementPageInfo info)
        {
        }

        public void AddWatermark(Watermark watermark, WatermarkPageInfo info)
        {
        }
        #endregion
    }
}
