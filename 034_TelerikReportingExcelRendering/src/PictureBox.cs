/*
 * Places a report picture box's image into an Excel cell range. In AutoSize mode the item's width
 * and height come from the image's pixel size and DPI; in other modes they come from the base
 * item. RenderInternal merges the range, builds the image from the layout element and passes it to
 * ProcessImage. ProcessImage picks the on-sheet rectangle for the current sizing mode and either
 * reuses the original image or gets a cropped or scaled bitmap from GetAdjustedImage. The
 * rectangle is converted to points before the picture is added.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.ExcelRendering
{
    class PictureBox : RenderingItem
	{
        /// <summary>
        /// Points per inch, used to turn an image's pixel size and DPI into a point length.
        /// </summary>
        const int PointsPerInch = 72;
        Telerik.Reporting.Processing.PictureBox pictureBoxItem;
        /// <summary>
        /// The element must be a processing picture box, since the cast throws for any other type.
        /// </summary>
        public PictureBox(ProcessingElement processingElement)
            : base(processingElement)
		{
            this.pictureBoxItem = (Telerik.Reporting.Processing.PictureBox)processingElement;
        }

        public override Unit Height
        {
            get
            {
                ImageInfo imageInfo = this.pictureBoxItem.ImageInfo;
                // The size is derived from the image only in AutoSize mode with image metadata
                // present; any other case keeps the size set on the item.
                if (imageInfo == null || this.pictureBoxItem.Sizing != ImageSizeMode.AutoSize)
                {
                    return base.Height;
                }
                else
                {
                    // Pixels divided by DPI gives inches, and times 72 gives points: a 300 px tall
                    // image at 150 DPI yields 300 * 72 / 150 = 144 pt, two inches.
                    return Unit.Point(imageInfo.Height * PointsPerInch / imageInfo.DpiY);
                }
            }
            set
            {
                base.Height = value;
            }
        }

        public override Unit Width
        {
            get
            {
                ImageInfo imageInfo = this.pictureBoxItem.ImageInfo;
                if (imageInfo == null || this.pictureBoxItem.Sizing != ImageSizeMode.AutoSize)
                {
                    return base.Width;
                }
                else
                {
                    // Same conversion as Height, using the horizontal pixel count and DPI.
                    return Unit.Point(imageInfo.Width * PointsPerInch / imageInfo.DpiX);
                }
            }
            set
            {
                base.Width = value;
            }
        }

        protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
        {
            if (this.pictureBoxItem != null && this.Range != null)
            {
                this.Range.Merged = true;

                // The created image is disposed when this block ends, so AddPicture runs inside
                // it; in the modes that pass the original through, excelImage is this same object.
                using (Image image = ImageUtils.CreateImage((IImageContainer)this.LayoutElement))
                {
                    Telerik.Reporting.Drawing.RectangleU excelRectangle;
                    Image excelImage;
                    ProcessImage(image, out excelRectangle, out excelImage);
                    // excelImage stays null only when no image could be created.
                    if (excelImage != null)
                    {
                        // Each edge and dimension of the rectangle is converted to points for
                        // AddPicture.
                        this.Range.AddPicture(excelImage,
                            excelRectangle.Left.ChangeType(UnitType.Point).Value,
                            excelRectangle.Top.ChangeType(UnitType.Point).Value,
                            excelRectangle.Width.ChangeType(UnitType.Point).Value,
                            excelRectangle.Height.ChangeType(UnitType.Point).Value);
                    }
                }
            }
        }

        /// <summary>
        /// Both outputs stay Empty and null when there is no image. Otherwise each sizing mode sets
        /// excelRectangle to the picture's offset and size inside the item. Modes that crop or
        /// scale fill srcRectangle and dstRectangle instead of setting excelImage, so the final
        /// step redraws the image.
        /// </summary>
        void ProcessImage(Image originalImage, out RectangleU excelRectangle, out Image excelImage)
        {
            excelRectangle = Telerik.Reporting.Drawing.RectangleU.Empty;
            excelImage = null;
            if (originalImage != null)
            {
                Telerik.Reporting.Drawing.RectangleU srcRectangle = Telerik.Reporting.Drawing.RectangleU.Empty;
                Telerik.Reporting.Drawing.RectangleU dstRectangle = Telerik.Reporting.Drawing.RectangleU.Empty;

                switch (this.pictureBoxItem.Sizing)
                {
                    // AutoSize and Stretch hand over the original image at the item's size and
                    // leave any scaling to the sheet.
                    case ImageSizeMode.AutoSize:
                        excelImage = originalImage;
                        excelRectangle.Width = (Telerik.Reporting.Drawing.Unit)this.Size.Width;
                        excelRectangle.Height = (Telerik.Reporting.Drawing.Unit)this.Size.Height;
                        break;
                    case ImageSizeMode.Center:
                        var originalImageHeight = Unit.Inch(originalImage.Height / originalImage.VerticalResolution);
                        var originalImageWidth = Unit.Inch(originalImage.Width / originalImage.HorizontalResolution);
                        // The comparison is strict, so an image exactly as wide or as tall as the
                        // item takes the clip path, where a zero offset copies that dimension
                        // whole.
                        var isCenteredImageFit = originalImageHeight < this.Size.Height && originalImageWidth < this.Size.Width;
                        if (isCenteredImageFit)
                        {
                            excelImage = originalImage;
                            // A 2 x 1 inch image in a 3 x 3 inch item lands at X = (3 - 2) / 2 =
                            // 0.5 in and Y = (3 - 1) / 2 = 1 in.
                            excelRectangle.X = (Telerik.Reporting.Drawing.Unit)(this.Size.Width - originalImageWidth) / 2;
                            excelRectangle.Y = (Telerik.Reporting.Drawing.Unit)(this.Size.Height - originalImageHeight) / 2;
                            excelRectangle.Width = originalImageWidth;
                            excelRectangle.Height = originalImageHeight;
                        }
                        else //Image is clip
                        {
                            // The visible part in each dimension is the smaller of the item and
                            // the image.
                            var imageWidth = this.Size.Width < originalImageWidth ? this.Size.Width : originalImageWidth;
                            var imageHeight = this.Size.Height < originalImageHeight ? this.Size.Height : originalImageHeight;
                            
                            // A negative offset means the image overflows that side. For a 4 inch
                            // wide image in a 3 inch item, leftOffset is -0.5 in, so the source
                            // window starts 0.5 in into the image, is 3 in wide and is placed at X
                            // = 0. A positive offset becomes the placement offset instead.
                            var leftOffset = (Unit)(this.Size.Width - originalImageWidth) / 2;
                            var topOffset =  (Unit)(this.Size.Height - originalImageHeight) / 2;
                            srcRectangle = new RectangleU(
                                                                    leftOffset < Unit.Inch(0) ? -leftOffset : Unit.Inch(0)
                                                                    , topOffset < Unit.Inch(0) ? -topOffset : Unit.Inch(0)
                                                                    , imageWidth
                                                                    , imageHeight);
                            // The destination starts at the origin and matches the crop size, so
                            // the crop is copied without scaling.
                            dstRectangle = new RectangleU(Unit.Inch(0), Unit.Inch(0), imageWidth, imageHeight);
                            
                            excelRectangle.X = leftOffset < Unit.Inch(0) ? Unit.Inch(0) : leftOffset;
                            excelRectangle.Y = topOffset < Unit.Inch(0) ? Unit.Inch(0) : topOffset;
                            excelRectangle.Width = imageWidth;
                            excelRectangle.Height = imageHeight;
                        }
                        break;
                    case ImageSizeMode.Normal:
                        // The image is shown unscaled from its top-left corner and cut to the
                        // item's size wherever the item is smaller in pixels; source and
                        // destination match, so GetAdjustedImage only crops.
                        excelRectangle.Width = this.Size.Width.Pixels < originalImage.Width ? (Telerik.Reporting.Drawing.Unit)this.Size.Width : Unit.Pixel(originalImage.Size.Width);
                        excelRectangle.Height = this.Size.Height.Pixels < originalImage.Height ? (Telerik.Reporting.Drawing.Unit)this.Size.Height : Unit.Pixel(originalImage.Size.Height);
                        srcRectangle = new RectangleU(Unit.Inch(0), Unit.Inch(0), excelRectangle.Width, excelRectangle.Height);
                        dstRectangle = srcRectangle;
                        break;
                    case ImageSizeMode.ScaleProportional:
                        var sourceWidth = Unit.Inch(originalImage.Width / originalImage.HorizontalResolution);
                        var sourceHeight = Unit.Inch(originalImage.Height / originalImage.VerticalResolution);
                        // The smaller ratio is used so the whole image fits: for a 4 x 2 inch item
                        // and a 2 x 2 inch image, xRatio is 2 and yRatio is 1, so ratio 1 renders
                        // at 2 x 2 inches.
                        var xRatio = this.Size.Width.FPixels / sourceWidth.FPixels;
                        var yRatio = this.Size.Height.FPixels / sourceHeight.FPixels;
                        var ratio = xRatio < yRatio ? xRatio : yRatio;
                        var renderWidth = sourceWidth * ratio;
                        var renderHeight = sourceHeight * ratio;
                        srcRectangle = new RectangleU(Unit.Inch(0), Unit.Inch(0), sourceWidth, sourceHeight);
                        dstRectangle = new RectangleU(Unit.Inch(0), Unit.Inch(0), renderWidth, renderHeight);

                        // The image is centered only along an axis with room left over; in the
                        // example X = (4 - 2) / 2 = 1 in, while Y stays 0 because the height fills
                        // exactly.
                        if (this.Size.Width > renderWidth)
                            excelRectangle.X = (Telerik.Reporting.Drawing.Unit)(this.Size.Width - renderWidth) / 2;
                        if (this.Size.Height > renderHeight)
                            excelRectangle.Y = (Telerik.Reporting.Drawing.Unit)(this.Size.Height - renderHeight) / 2;
                        excelRectangle.Width = renderWidth;
                        excelRectangle.Height = renderHeight;
                        break;
                    case ImageSizeMode.Stretch:
                        excelImage = originalImage;
                        excelRectangle.Width = (Telerik.Reporting.Drawing.Unit)this.Size.Width;
                        excelRectangle.Height = (Telerik.Reporting.Drawing.Unit)this.Size.Height;
                        break;
                }

                // Modes that did not reuse the original get a new bitmap drawn from srcRectangle
                // into dstRectangle.
                if (excelImage == null)
                    excelImage = GetAdjustedImage(originalImage, srcRectangle, dstRectangle);
            }
        }

        /// <summary>
        /// Both rectangles are converted from inches to pixels using the source image's DPI, so at
        /// 96 DPI a 0.5 inch offset becomes 48 px. The source window is then drawn into a new
        /// bitmap sized to the destination.
        /// </summary>
        static Bitmap GetAdjustedImage(Image originalImage, Telerik.Reporting.Drawing.RectangleU srcRectangle, Telerik.Reporting.Drawing.RectangleU dstRectangle)
        {
            float srcOffsetY = (float)srcRectangle.Top.ChangeType(UnitType.Inch).Value * originalImage.VerticalResolution;
            float srcOffsetX = (float)srcRectangle.Left.ChangeType(UnitType.Inch).Value * originalImage.HorizontalResolution;
            float srcHeight = (float)srcRectangle.Height.ChangeType(UnitType.Inch).Value * originalImage.VerticalResolution;
            float srcWidth = (float)srcRectangle.Width.ChangeType(UnitType.Inch).Value * originalImage.HorizontalResolution;

            float dstOffsetY = (float)dstRectangle.Top.ChangeType(UnitType.Inch).Value * originalImage.VerticalResolution;
            float dstOffsetX = (float)dstRectangle.Left.ChangeType(UnitType.Inch).Value * originalImage.HorizontalResolution;
            float dstHeight = (float)dstRectangle.Height.ChangeType(UnitType.Inch).Value * originalImage.VerticalResolution;
            float dstWidth = (float)dstRectangle.Width.ChangeType(UnitType.Inch).Value * originalImage.HorizontalResolution;

            // The bitmap's size truncates the destination's pixel size to whole pixels.
            Bitmap adjustedImage = new Bitmap((int)(dstRectangle.Width.ChangeType(UnitType.Inch).Value * originalImage.HorizontalResolution),
                                            (int)(dstRectangle.Height.ChangeType(UnitType.Inch).Value * originalImage.VerticalResolution));
            // Copying the source DPI keeps the new bitmap's physical size equal to dstRectangle.
            adjustedImage.SetResolution(originalImage.HorizontalResolution, originalImage.VerticalResolution);

            var srcRect = new RectangleF(srcOffsetX, srcOffsetY, srcWidth, srcHeight);
            var dstRect = new RectangleF(dstOffsetX, dstOffsetY, dstWidth, dstHeight);

            using (Graphics adjustedGraphics = Graphics.FromImage(adjustedImage))
            {
                // Both rectangles are in pixels, so a destination larger than the source scales
                // the image up, and equal sizes only crop.
                adjustedGraphics.DrawImage(originalImage, dstRect, srcRect, GraphicsUnit.Pixel);
            }

            return adjustedImage;
        }
	}
}
