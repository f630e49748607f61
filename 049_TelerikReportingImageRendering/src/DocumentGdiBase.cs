/*
 * Records each page as an EMF metafile written to its own stream, with the metafile frame worked
 * out in hundredths of a millimetre from the display device's measurements. A subclass sets
 * metafileBounds before calling CreateMetafile, draws through the canvas, then calls SaveMetafile.
 * SaveMetafile closes the recording and finishes the stream with the page settings from
 * GetPageSettings. InteractiveDocumentGdi runs this cycle for every page. CanvasState and
 * CanvasClip save the canvas when constructed and restore it when disposed, for use in using
 * blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using Telerik.Reporting.Barcodes;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Paging.PhysicalPageLayout;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Writing;
using PageSettings = Telerik.Reporting.Paging.PageSettings;

namespace Telerik.Reporting.ImageRendering
{
    abstract class DocumentGdiBase : DocumentBase
    {
        Metafile metafile;
        Stream outputStream;
        /// <summary>
        /// Stays empty until a subclass sets it: DocumentGdi sets it once, InteractiveDocumentGdi
        /// on every page.
        /// </summary>
        protected RectangleF metafileBounds = RectangleF.Empty;

        protected DocumentGdiBase( ImageRenderingContextBase context )
            : base( context )
        {
        }

        protected abstract Telerik.Reporting.Drawing.PageSettings GetPageSettings();

        protected virtual void CreateMetafile(EmfType emfType, SizeF size)
        {
            // The HDC of BitsGraphics is the reference device for the metafile. It is released in
            // finally whether or not creation succeeds.
            IntPtr hdc = IntPtr.Zero;

            try
            {
                // The second parameter is the HDC created by the CreatCompatibleDC function when MetafileFrameUnit is GdiCompatible.
                hdc = this.BitsGraphics.GetHdc();
                // Each page gets its own stream, named by GetStreamName, and the metafile writes
                // into it.
                this.outputStream = this.CreateStream(this.GetStreamName(), "emf", null, "image/emf");
                this.metafile = new Metafile(
                    this.outputStream,
                    hdc,
                    this.metafileBounds, //A 4 value structure that provides the rectangle inside which the image must be contained.
                    MetafileFrameUnit.GdiCompatible,
                    emfType);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (IntPtr.Zero != hdc)
                {
                    this.BitsGraphics.ReleaseHdc(hdc);
                }
            }

            // From here the canvas records into this page's metafile until SaveMetafile disposes
            // it.
            this.Canvas.Graphics = Graphics.FromImage(this.metafile);
        }

        protected string GetStreamName()
        {
            // Gives names such as Page#3.
            return "Page#" + this.PageSettings.PageNumber;
        }

        /// <summary>
        /// Closes the recording graphics and disposes the metafile, then finishes the stream with
        /// the page settings. Calling it again does nothing.
        /// </summary>
        protected void SaveMetafile()
        {
            if (this.metafile != null)
            {
                // GDI+ completes a metafile only when its recording Graphics is disposed, so the
                // graphics are disposed first and the metafile second.
                this.Canvas.Graphics.Dispose();
                this.metafile.Dispose();
                this.metafile = null;

                // Only an IRenderStream receives the page settings and is finished; other streams
                // are left as created.
                IRenderStream renderStream = this.outputStream as IRenderStream;
                if (renderStream != null)
                {
                    renderStream.Info = this.GetPageSettings();
                    renderStream.Finish();
                }
            }
        }

        /// <summary>
        /// Nothing is left to do for the whole document, since SaveMetafile finishes each page;
        /// DocumentGdi overrides this for TIFF.
        /// </summary>
        public override void EndDocument()
        {
        }

        protected override IGraphics GetBarcodeGraphics()
        {
            // Wraps whatever graphics the canvas holds at the time of the call, so it targets the
            // current page.
            return new GraphicsProxy(this.Canvas.Graphics);
        }

        private static class DeviceCapsParams
        {
            internal const int HORZSIZE = 4; // Horizontal size, in millimeters, of the physical screen.
            internal const int VERTSIZE = 6; // Vertical size, in millimeters, of the physical screen.
            internal const int HORZRES = 8; // Width, in pixels, of the screen.
            internal const int VERTRES = 10; // Height, in raster lines, of the screen.
            internal const int LOGPIXELSX = 88; // Number of pixels per logical inch along the screen width.
            internal const int LOGPIXELSY = 90; // Number of pixels per logical inch along the screen height.
        }

        /// <summary>
        /// Reads one device capability, selected by a DeviceCapsParams index.
        /// </summary>
        [DllImport("Gdi32.dll")]
        internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [SecuritySafeCritical]
        protected static RectangleF CalcMetafileSize(float w, float h)
        {
            // The 2 by 2 bitmap only supplies a screen-compatible device context to query.
            Bitmap bmp = new Bitmap(2, 2);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr hdc = g.GetHdc();
            try
            {
                int horzSizeInMillimeters = GetDeviceCaps(hdc, DeviceCapsParams.HORZSIZE);
                int vertSizeInMillimeters = GetDeviceCaps(hdc, DeviceCapsParams.VERTSIZE);
                int horzResolutionInPixels = GetDeviceCaps(hdc, DeviceCapsParams.HORZRES);
                int vertResolutionInPixels = GetDeviceCaps(hdc, DeviceCapsParams.VERTRES);
                float horzResolutionPerInch = GetDeviceCaps(hdc, DeviceCapsParams.LOGPIXELSX);
                float vertResolutionPerInch = GetDeviceCaps(hdc, DeviceCapsParams.LOGPIXELSY);

                // The page size is turned from millimetres into device pixels at the logical DPI,
                // then scaled by the device's millimetres per pixel and by 100 to give hundredths
                // of a millimetre, the GdiCompatible unit. For example, 210 mm at 96 pixels per
                // inch is about 793.7 pixels, and a device reporting 100 mm over 378 pixels turns
                // that into about 20997.
                double horzSizeInInch = (double)horzResolutionPerInch * 0.03937007874; // 0.03937007874 inch = mm/25.4
                double pageSizeWidthInInch = horzSizeInInch * w;
                double vertSizeInInch = (double)vertResolutionPerInch * 0.03937007874; // 0.03937007874 inch = mm/25.4        
                double pageSizeHeightInInch = vertSizeInInch * h;

                float wInCurrentResolutionPerHundrethInch = (float)(pageSizeWidthInInch * horzSizeInMillimeters * 100) / horzResolutionInPixels;
                float hInCurrentResolutionPerHundrethInch = (float)(pageSizeHeightInInch * vertSizeInMillimeters * 100) / vertResolutionInPixels;

                return new RectangleF(0, 0, wInCurrentResolutionPerHundrethInch, hInCurrentResolutionPerHundrethInch);
            }
            finally
            {
                // The HDC is released before its Graphics and bitmap are disposed.
                g.ReleaseHdc(hdc);
                g.Dispose(); g = null;
                bmp.Dispose(); bmp = null;
            }
        }
    }

    /// <summary>
    /// Records every page as an EMF+ dual metafile and saves it as soon as the page is sent.
    /// </summary>
    class InteractiveDocumentGdi : DocumentGdiBase
    {
        public InteractiveDocumentGdi( ImageRenderingContext context )
            : base(context)
        {
            this.Canvas = new CanvasGdi(this);
        }

        protected override void AddPage()
        {
            PageSettings pageSettings = this.PageSettings;
            SizeF pageSize = pageSettings.PageSize; //in mm
            this.CreateMetafile(EmfType.EmfPlusDual, pageSize);

            DocumentGraphicsProvider.SetGraphicsProperites(this.Canvas.Graphics);
            this.Canvas.Graphics.Clear(Color.White);

            this.Canvas.Graphics.TranslateTransform(pageSettings.MarginLeft, pageSettings.MarginTop);
        }

        protected override Telerik.Reporting.Drawing.PageSettings GetPageSettings()
        {
            Telerik.Reporting.Drawing.PageSettings ps = new Telerik.Reporting.Drawing.PageSettings()
            {
                PaperKind = PaperKind.Custom
            };

            SizeF pageSize = this.PageSettings.PageSize; //in mm
            // Paper size keeps the shorter side as its width, and Landscape marks a page that is
            // wider than it is tall. For example, a 297 by 210 mm page becomes paper 210 by 297
            // with Landscape true. A square page counts as landscape.
            if (pageSize.Width < pageSize.Height)
            {
                Unit width = Unit.Mm(pageSize.Width);
                Unit height = Unit.Mm(pageSize.Height);
                ps.PaperSize = new SizeU(width, height);
                ps.Landscape = false;
            }
            else
            {
                Unit width = Unit.Mm(pageSize.Height);
                Unit height = Unit.Mm(pageSize.Width);
                ps.PaperSize = new SizeU(width, height);
                ps.Landscape = true;
            }
           
            Unit left = Unit.Mm(PageSettings.MarginLeft);
            Unit right = Unit.Mm(PageSettings.MarginRight);
            Unit top = Unit.Mm(PageSettings.MarginTop);
            Unit bottom = Unit.Mm(PageSettings.MarginBottom);
            ps.Margins = new MarginsU(left, right, top, bottom);

            return ps;
        }

        protected override void SendPhysicalPagesInternal()
        {
            base.SendPhysicalPagesInternal();
            this.SaveMetafile();
        }

        protected override void CreateMetafile( EmfType emfType, SizeF size )
        {
            // Computed again for each page, so pages of different sizes each get their own frame.
            this.metafileBounds = DocumentGdiBase.CalcMetafileSize(size.Width, size.Height);
            base.CreateMetafile(emfType, size);
        }
    }

    /// <summary>
    /// Saves the canvas state when constructed and restores it on Dispose. Dispose is an explicit
    /// interface member, so it runs through a using block or an IDisposable cast.
    /// </summary>
    class CanvasState : IDisposable
    {
        private CanvasBase canvas;
        private object state;

        public CanvasState(CanvasBase canvas)
        {
            this.canvas = canvas;
            state = canvas.Save();
        }

        void IDisposable.Dispose()
        {
            canvas.Restore(state);
        }
    }

    class CanvasClip : CanvasState
    {
        public CanvasClip(CanvasBase canvas, RectangleF clipRectOnPage)
            : base(canvas)
        {
            // Replace swaps the current clip for the new rectangle; disposing restores the state
            // saved by the base constructor.
            canvas.SetClipOnPage(clipRectOnPage, System.Drawing.Drawing2D.CombineMode.Replace);
        }
    }
}
