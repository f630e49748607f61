/*
 * Renders report pages through GDI+ into raster images or metafiles, chosen by the context's
 * OutputFormat. AddPage creates the drawing surface for a page and points the canvas at it. After
 * the page is drawn, SendPhysicalPagesInternal writes it out, and EndDocument closes what is still
 * open. BMP, GIF, JPEG and PNG give one stream per page, each drawn on a fresh bitmap. TIFF builds
 * a single multi-frame file: the first page's bitmap is kept in Context.Document, later pages are
 * appended to it as frames, and a final flush ends the file. EMF and any unlisted format go
 * through the base class's metafile path.
 */
using System;
using System.Windows.Forms;
using Telerik.Reporting.Processing;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using System.IO;

using GdiGraphics = System.Drawing.Graphics;
using System.Drawing.Imaging;
using Facility = System.Drawing.Imaging;
using Telerik.Reporting.Paging;

namespace Telerik.Reporting.ImageRendering
{
    internal class DocumentGdi : Telerik.Reporting.ImageRendering.DocumentGdiBase
    {
        private Bitmap bitmapFirstPage = null;
        private Bitmap bitmapCurrentPage = null;

        private Facility.ImageCodecInfo imageCodecInfo;
        private Stream outputStream;

        /// <summary>
        /// Both settings are read from the context on every access, and the cast expects the
        /// ImageRenderingContext passed to the constructor.
        /// </summary>
        private FormatEncoding OutputFormat { get { return ((ImageRenderingContext)this.Context).OutputFormat; } }
        private string TiffCompression { get { return ((ImageRenderingContext)this.Context).TiffCompression; } }

        internal DocumentGdi(ImageRenderingContext context)
            :base(context)
        {
            // The IMAGE output format is set up before any page is added, because AddPage and
            // SendPhysicalPagesInternal both switch on it.
            context.InitializeOutputFormat(RendererFormat.IMAGE);
            this.Canvas = new CanvasGdi(this);
        }

        protected override void AddPage()
        {
            Telerik.Reporting.Paging.PageSettings pageSettings = PageSettings;
            SizeF size = pageSettings.PageSize;

            // EMF records both EMF+ and GDI records (EmfPlusDual), while unlisted formats record
            // EMF+ only.
            switch (this.OutputFormat)
            {
                case FormatEncoding.BMP:
                case FormatEncoding.GIF:
                case FormatEncoding.JPEG:
                case FormatEncoding.PNG:
                    CreateBitmapPage(size);
                    break;
                case FormatEncoding.TIFF:
                    CreateTiffPage(size);
                    break;
                case FormatEncoding.EMF:
                    CreateMetafile(EmfType.EmfPlusDual, size);
                    break;
                default:
                    CreateMetafile(EmfType.EmfPlusOnly, size);
                    break;
            }

            // Each page surface starts out white. The translation moves the origin to the top-left
            // of the printable area, so later drawing uses coordinates relative to the margins.
            DocumentGraphicsProvider.SetGraphicsProperites(Canvas.Graphics);
            Canvas.Graphics.Clear(Color.White);

            Canvas.Graphics.TranslateTransform(pageSettings.MarginLeft, pageSettings.MarginTop);
        }

        protected override void SendPhysicalPagesInternal()
        {
            base.SendPhysicalPagesInternal();

            // This switch must match the one in AddPage: bitmap formats save bitmapFirstPage, TIFF
            // starts or extends the multi-frame file, and every other format closes the metafile.
            switch (this.OutputFormat)
            {
                case FormatEncoding.BMP:
                    SavePageToStream(ImageFormat.Bmp, "bmp", "image/bmp");
                    break;
                case FormatEncoding.GIF:
                    SavePageToStream(ImageFormat.Gif, "gif", "image/gif");
                    break;
                case FormatEncoding.JPEG:
                    SavePageToStream(ImageFormat.Jpeg, "jpeg", "image/jpeg");
                    break;
                case FormatEncoding.PNG:
                    SavePageToStream(ImageFormat.Png, "png", "image/png");
                    break;
                case FormatEncoding.TIFF:
                    SaveTiffPage();
                    break;
                default:
                    SaveMetafile();
                    break;
            }
        }

        protected override Telerik.Reporting.Drawing.PageSettings GetPageSettings()
        {
            return this.Context.PageSettings;
        }

        protected override void RejectPageInternal()
        {
            // With no current-page bitmap, the rejected page lives in bitmapFirstPage (a
            // bitmap-format page or the first TIFF page), so it is discarded. For a later TIFF
            // page, bitmapFirstPage holds the frames already saved and is kept.
            if (this.bitmapCurrentPage == null && this.bitmapFirstPage != null)
            {
                this.bitmapFirstPage.Dispose();
                this.bitmapFirstPage = null;
            }

            base.RejectPageInternal();
        }

        public override void EndDocument()
        {
            // Flush ends the multi-frame TIFF that was opened by the MultiFrame save and extended
            // by the FrameDimensionPage saves.
            if (this.OutputFormat == FormatEncoding.TIFF && this.bitmapFirstPage != null)
            {
                using (EncoderParameters eps = this.CreateParameters(EncoderValue.Flush))
                {
                    this.bitmapFirstPage.SaveAdd(eps);
                }
            }
        }

        private void CreateBitmapPage(SizeF size)
        {
            // Bitmap formats reuse this field for every page, so the previous page's bitmap is
            // released before the next one is allocated.
            if (this.bitmapFirstPage != null)
            {
                this.bitmapFirstPage.Dispose();
            }

            bitmapFirstPage = this.CreatePageBitmap(size);

            this.Canvas.Graphics = GdiGraphics.FromImage(this.bitmapFirstPage);
        }

        private void CreateTiffPage(SizeF size)
        {
            // Context.Document holds a bitmap only after SaveTiffPage has stored the first frame.
            // Null therefore means this is the first TIFF page. For later pages, drawing goes to a
            // separate bitmap that becomes an appended frame.
            this.bitmapFirstPage = this.Context.Document as Bitmap;

            if (this.bitmapFirstPage == null)
            {
                bitmapFirstPage = this.CreatePageBitmap(size);

                this.Canvas.Graphics = GdiGraphics.FromImage(this.bitmapFirstPage);
            }
            else
            {
				this.bitmapCurrentPage = this.CreatePageBitmap(size);

				this.Canvas.Graphics = GdiGraphics.FromImage(this.bitmapCurrentPage);
			}
        }

        protected override void CreateMetafile(EmfType emfType, SizeF size)
        {
            // The bounds are computed from the first page's size and then kept for every later
            // page of this document.
            if (this.metafileBounds == RectangleF.Empty)
            {
                this.metafileBounds = DocumentGdi.CalcMetafileSize(size.Width, size.Height);
            }

            base.CreateMetafile(emfType, size);
        }

        private Bitmap CreatePageBitmap(SizeF size)
        {
			// The pixel size comes from the page size in millimetres and the context DPI, and the
			// resolution is stored on the bitmap too. For example, a 210 by 297 mm page at 96 DPI
			// gives 794 by 1123 pixels.
			Bitmap page = new Bitmap(DocumentGdi.MmToPx(size.Width, Context.DpiX), DocumentGdi.MmToPx(size.Height, Context.DpiY), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			page.SetResolution((float)Context.DpiX, (float)Context.DpiY);
			return page;
		}

        private void SaveTiffPage()
        {
            EncoderValue compression = GetTiffCompression(this.TiffCompression);
            bool isBitonal = IsBitonalImage(compression);

            // A current-page bitmap means the multi-frame file already exists, so this page is
            // added to it as a new frame.
            if (this.bitmapCurrentPage != null)
            {
                Bitmap bitmap = this.bitmapCurrentPage;
                // A 1-bit compression needs a bitonal copy, which is disposed after saving; the
                // page bitmap itself is released by the using block below.
                if (isBitonal)
                {
                    bitmap = BitonalImage.Create(this.bitmapCurrentPage);
                }

                using (EncoderParameters eps = this.CreateParameters(EncoderValue.FrameDimensionPage))
                {
                    this.bitmapFirstPage.SaveAdd(bitmap, eps);
                }

                if (!object.ReferenceEquals(bitmap, this.bitmapCurrentPage))
                {
                    bitmap.Dispose();
                }

                // The field is cleared inside the using block, and the page bitmap is disposed
                // when the block ends.
                using (this.bitmapCurrentPage)
                {
                    this.bitmapCurrentPage = null;
                }
            }
            else
            {
                // First TIFF page: opens the one tif stream for the whole document and saves the
                // first frame with MultiFrame so that later frames can be added.
                string name = "REPORT_STREAM";
                Stream stream = this.CreateStream(name, "tif", null, "image/tiff");
                if (this.bitmapFirstPage != null)
                {
                    // The bitonal copy replaces the first-page bitmap, because this object
                    // receives every later frame.
                    if (isBitonal)
                    {
                        Bitmap srcBitmap = this.bitmapFirstPage;
                        Bitmap dstBitmap = BitonalImage.Create(this.bitmapFirstPage);
                        this.bitmapFirstPage.Dispose();
                        this.bitmapFirstPage = dstBitmap;
                        srcBitmap.Dispose();
                    }

                    using (EncoderParameters eps = this.CreateParameters(EncoderValue.MultiFrame))
                    {
                        this.imageCodecInfo = GetEncoderInfo("image/tiff");

                        this.bitmapFirstPage.Save(stream, imageCodecInfo, eps);
                    }

                    // Stored so that CreateTiffPage recognises later pages and SaveAdd appends to
                    // this same bitmap.
                    this.Context.Document = this.bitmapFirstPage;
                }
            }
        }

        private EncoderParameters CreateParameters(EncoderValue saveFlag)
        {
            EncoderValue compression = GetTiffCompression(this.TiffCompression);
            bool isBitonal = IsBitonalImage(compression);

            // Every TIFF save uses these three parameters: the save flag given by the caller, a
            // colour depth of 1 for CCITT3, CCITT4 or RLE and 24 otherwise, and the compression.
            // Callers dispose the result.
            int colorDepth = (isBitonal) ? 1 : 24;

            EncoderParameters encoderParameters = new EncoderParameters(3);

            EncoderParameter encoderParameter = new EncoderParameter(Encoder.SaveFlag, (long)saveFlag);

            encoderParameters.Param[0] = encoderParameter;

            encoderParameter = new EncoderParameter(Encoder.ColorDepth, (long)colorDepth);
            encoderParameters.Param[1] = encoderParameter;

            encoderParameter = new EncoderParameter(Encoder.Compression, (long)compression);
            encoderParameters.Param[2] = encoderParameter;

            return encoderParameters;
        }

        private void SavePageToStream(ImageFormat format, string extention, string mimeType)
        {
            // Each page gets its own stream named after its page number, such as Page#3 with
            // extension png.
            this.outputStream = this.CreateStream(this.GetStreamName(), extention, null, mimeType);

            if (this.bitmapFirstPage != null)
            {
                this.bitmapFirstPage.Save(this.outputStream, format);
            }
        }

        private static int MmToPx(double coordinate, float dPi)
        {
            // 0.03937007874 is inches per millimetre, so millimetres times DPI gives pixels.
            // Convert.ToInt32 rounds to the nearest whole number, so 793.7 becomes 794.
            return Convert.ToInt32((double)dPi * 0.03937007874 * coordinate);
        }

        private static EncoderValue GetTiffCompression(string compression)
        {
            // Matching ignores case, so "ccitt4" selects CCITT4. An empty or unrecognised value,
            // including the parameter's empty default, falls back to LZW.
            switch (compression.ToUpper())
            {
                case "NONE":
                    return EncoderValue.CompressionNone;
                case "RLE":
                    return EncoderValue.CompressionRle;
                case "CCITT3":
                    return EncoderValue.CompressionCCITT3;
                case "CCITT4":
                    return EncoderValue.CompressionCCITT4;
            }

            return EncoderValue.CompressionLZW;
        }

        private static bool IsBitonalImage(EncoderValue compression)
        {
            // These three compressions count as 1-bit. That triggers both the bitonal conversion
            // and a colour depth of 1.
            switch (compression)
            {
                case EncoderValue.CompressionCCITT3:
                case EncoderValue.CompressionCCITT4:
                case EncoderValue.CompressionRle:
                    return true;
            }

            return false;
        }

        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Returns the first installed encoder whose MIME type matches exactly, or null when
            // none does.
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            for (int i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType)
                {
                    return encoders[i];
                }
            }

            return null;
        }
    }
}
