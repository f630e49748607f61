/*
 * Wraps a processing picture box as a paging item whose page info is a PictureContainerPageInfo.
 * That info carries the source's sizing mode and image info, and the item's client rectangle
 * converted to absolute and then physical page coordinates.
 */
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Paging
{
    internal class PictureBox : ReportItem
    {
        private System.Drawing.Image image = null;

        public PictureBox(ProcessingElement source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A using statement skips Dispose on null, so this disposes any held image and
                // then clears the field.
                using (this.image)
                {
                    this.image = null;
                }
            }

            base.Dispose(disposing);
        }
      

        private ImageSizeMode Sizing
        {
            get
            {
                Processing.PictureBox controller = (Processing.PictureBox)this.Source;
                // Sizing comes from the source, while CheckBox always uses Stretch.
                return controller.Sizing;
            }
        }

        private ImageInfo ImageInfo
        {
            get
            {
                return ((Processing.PictureBox)this.Source).ImageInfo;
            }
        }

        private RectangleRF ImageBounds
        {
            get
            {
                // The image fills the whole client rectangle, while CheckBox uses only its check
                // rectangle.
                return this.ClientRectangle;
            }
        }

        protected override void InitPageInfo(ElementPageInfo pageInfo, RectangleRF clip)
        {
            base.InitPageInfo(pageInfo, clip);

            // The cast relies on CreatePageInfoCore below producing a PictureContainerPageInfo.
            PictureContainerPageInfo picBoxPageInfo = (PictureContainerPageInfo)pageInfo;
            picBoxPageInfo.Sizing = this.Sizing;
            picBoxPageInfo.ImageInfo = this.ImageInfo;
            picBoxPageInfo.ImageBounds = (System.Drawing.RectangleF)this.Composition.RectangleToPhysicalPage(this.RectangleToAbsolute(this.ImageBounds));
        }

        protected override ElementPageInfo CreatePageInfoCore()
        {
            return new PictureContainerPageInfo();
        }
    }
}
