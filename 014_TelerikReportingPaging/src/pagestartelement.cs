/*
 * Deferred start marker that, when replayed, tells the page handler the stored visual element
 * begins, passing along its page info.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    class PageStartElement : IPageElement
    {
		readonly VisualElement element;
		readonly ElementPageInfo pageInfo;

		public PageStartElement(VisualElement element, ElementPageInfo pageInfo)
		{
			this.element = element;
			this.pageInfo = pageInfo;
		}

		public void AddToPage(IPageHandler handler)
		{
			handler.StartElement(this.element, this.pageInfo);
        }
    }
}
