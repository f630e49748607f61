/*
 * Lays out a processed chart as a picture for paging. It creates a picture-container page info in
 * place of the default one. When that info is initialised, it gets the chart's image data and
 * proportional scaling, plus the image bounds converted from client coordinates to absolute
 * coordinates and then to the physical page.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Paging
{
    class Chart : ReportItem
    {
        public Chart(ProcessingElement source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }

        private ImageSizeMode Sizing
        {
            get { return ImageSizeMode.ScaleProportional; }
        }

        private ImageInfo ImageInfo
        {
            get { return ((Processing.Chart)this.Source).ImageInfo; }
        }

        /// <summary>
        /// The cast holds because CreatePageInfoCore below supplies a PictureContainerPageInfo. The
        /// base initialisation runs before the picture fields are filled.
        /// </summary>
        protected override void InitPageInfo(ElementPageInfo pageInfo, RectangleRF clip)
        {
            base.InitPageInfo(pageInfo, clip);

            var currentPicturePageInfo = (PictureContainerPageInfo)pageInfo;
            currentPicturePageInfo.Sizing = this.Sizing;
            currentPicturePageInfo.ImageInfo = this.ImageInfo;
            currentPicturePageInfo.ImageBounds = (System.Drawing.RectangleF)this.Composition.RectangleToPhysicalPage(this.RectangleToAbsolute(this.ClientRectangle));
        }

        protected override ElementPageInfo CreatePageInfoCore()
        {
            return new PictureContainerPageInfo();
        }
    }
}
