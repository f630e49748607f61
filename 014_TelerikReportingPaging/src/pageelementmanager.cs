/*
 * Builds a page's element sequence in three layers and replays them to a page handler. Watermarks
 * placed behind are emitted first, then the element start and end markers, then watermarks placed
 * in front. Each layer keeps insertion order, and start and end markers share one layer so their
 * nesting is kept as recorded.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    class PageElementManager
    {
		readonly PageElementLayer behindLayer;
		readonly PageElementLayer pageLayer;
		readonly PageElementLayer frontLayer;

		public PageElementManager()
		{
			this.behindLayer = new PageElementLayer();
			this.pageLayer = new PageElementLayer();
			this.frontLayer = new PageElementLayer();
		}

		public void StartElement(VisualElement element, ElementPageInfo pageInfo)
		{
			PageStartElement pageElement = new PageStartElement(element, pageInfo);

			this.pageLayer.AddElement(pageElement);
		}

		public void EndElement(VisualElement element, ElementPageInfo pageInfo)
		{
			PageEndElement pageElement = new PageEndElement(element, pageInfo);

			this.pageLayer.AddElement(pageElement);
		}

		public void AddWatermark(Processing.Watermark watermark, WatermarkPageInfo pageInfo)
		{
			PageWatermarkElement pageElement = new PageWatermarkElement(watermark, pageInfo);

            // A watermark with any other Position value is added to no layer and so never reaches
            // the page.
            switch (watermark.Position)
			{
                case Telerik.Reporting.Drawing.WatermarkPosition.Behind:
					this.behindLayer.AddElement(pageElement);
					break;
                case Telerik.Reporting.Drawing.WatermarkPosition.InFront:
					this.frontLayer.AddElement(pageElement);
					break;
			}
		}

		/// <summary>
		/// This order decides the stacking: the behind layer is emitted first and the front layer
		/// last.
		/// </summary>
		public void AddToPage(IPageHandler handler)
		{
			this.behindLayer.AddToPage(handler);
			this.pageLayer.AddToPage(handler);
			this.frontLayer.AddToPage(handler);
		}
    }
}
