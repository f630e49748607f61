/*
 * Deferred end marker that, when replayed, tells the page handler the stored visual element ends,
 * passing along its page info.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    class PageEndElement : IPageElement
    {
		readonly VisualElement element;
		readonly ElementPageInfo pageInfo;

        public PageEndElement(VisualElement element, ElementPageInfo pageInfo)
		{
			this.element = element;
			this.pageInfo = pageInfo;
        }

		public void AddToPage(IPageHandler handler)
		{
			handler.EndElement(this.element, this.pageInfo);
		}
    }
}
