/*
 * Places a picture watermark on the current page. It lays the image out against the page client
 * size with the shared watermark helper. It then passes the resulting bounds and clips, along with
 * the watermark, to the composition.
 */
using System.Drawing;
using Telerik.Reporting.Processing;


namespace Telerik.Reporting.Paging
{
    internal class PictureWatermark : Watermark
    {
        public PictureWatermark(IComposition composition, Processing.PictureWatermark watermark)
            : base(composition, watermark)
        {
        }

        public override void AddToPage()
        {
            Processing.PictureWatermark pictureWatermark = (Processing.PictureWatermark)this.watermark;
            // A null or empty image key means there is no image, so nothing is added to the page.
            if (!string.IsNullOrEmpty(pictureWatermark.ImageKey))
            {
                // The layout is computed against the client width and height from the
                // composition's context settings, using the watermark's own sizing mode.
                ContextSettings settings = this.composition.Context;

                Processing.PictureWatermarkSettings commonSettings = new Processing.PictureWatermarkSettings()
                {
                    ImageInfo = pictureWatermark.ImageInfo,
                    PageWidth = settings.ClientWidth,
                    PageHeight = settings.ClientHeight,
                    Sizing = pictureWatermark.Sizing
                };

                Processing.PictureWatermarkLayout commonLayout = Processing.WatermarkHelper.LayoutImage(commonSettings);

                // The helper's layout rectangles are cast to System.Drawing RectangleF. Image
                // info, sizing and position come straight from the watermark for the page handler.
                PictureWatermarkPageInfo pageInfo = new PictureWatermarkPageInfo()
                {
                    ClientBounds = (RectangleF)commonLayout.ClientBounds,
                    ClientClip = (RectangleF)commonLayout.ClientClip,
                    ImageBounds = (RectangleF)commonLayout.ImageBounds,
                    ImageClip = (RectangleF)commonLayout.ImageClip,
                    ImageInfo = pictureWatermark.ImageInfo,
                    Sizing = pictureWatermark.Sizing,
                    Position = this.watermark.Position,
                };

                this.composition.AddWatermarkToPage(this.watermark, pageInfo);
            }
        }
    }
}
