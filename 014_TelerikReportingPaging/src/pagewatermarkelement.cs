/*
 * Deferred watermark entry that, when replayed, hands the stored watermark and its page info to
 * the handler's AddWatermark.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    class PageWatermarkElement : IPageElement
    {
		readonly Processing.Watermark watermark;
		readonly WatermarkPageInfo pageInfo;

        public PageWatermarkElement(Processing.Watermark watermark, WatermarkPageInfo pageInfo)
		{
			this.watermark = watermark;
			this.pageInfo = pageInfo;
		}

		public void AddToPage(IPageHandler handler)
		{
			handler.AddWatermark(this.watermark, this.pageInfo);
		}
    }
}
