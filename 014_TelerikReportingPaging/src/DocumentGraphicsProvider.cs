/*
 * Supplies a lazily created GDI+ Graphics over a 2x2 bitmap for callers that need a Graphics
 * object. The bitmap takes the given DPI only when both values are nonzero. The Graphics is set to
 * millimetre units and high-quality smoothing and interpolation. Disposing releases both the
 * bitmap and the Graphics and nulls the fields.
 */
using System;

using System.Drawing;
using PG = System.Drawing;
using System.Drawing.Drawing2D;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    class DocumentGraphicsProvider: IBitsGraphicsProvider, IDisposable
    {
        private Bitmap bits;
        private Graphics bitsGraphics;
        private int dpiX = 0;
        private int dpiY = 0;

        /// <summary>
        /// Built on first access. After Dispose the field is null again, so a later access creates
        /// a fresh bitmap and Graphics.
        /// </summary>
        public PG.Graphics BitsGraphics
        {
            get 
            {
                if (this.bitsGraphics == null)
                {
                    this.CreateBitsGraphics();
                }
                return this.bitsGraphics; 
            }
        }

        public DocumentGraphicsProvider() : this(0, 0)
        { 
        }

        public DocumentGraphicsProvider(int dpiX, int dpiY)
        {
            this.dpiX = dpiX;
            this.dpiY = dpiY;
        }

        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                using (this.bits) { this.bits = null; }
                using (this.bitsGraphics) { this.bitsGraphics = null; }
            }
        }

        private void CreateBitsGraphics()
        {
            this.bits = new Bitmap(2, 2);

            // A zero in either value, as with the parameterless constructor, keeps the bitmap's
            // default resolution.
            if (this.dpiX != 0 && this.dpiY != 0)
            {
                this.bits.SetResolution(this.dpiX, this.dpiY);
            }

            this.bitsGraphics = PG::Graphics.FromImage(this.bits);
            SetGraphicsProperites(this.bitsGraphics);
        }

        /// <summary>
        /// Public and static so other Graphics instances can get the same settings. PageUnit
        /// Millimeter makes coordinates on g count in millimetres.
        /// </summary>
        public static void SetGraphicsProperites(PG.Graphics g)
        {
            g.CompositingMode = CompositingMode.SourceOver;
            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            g.PixelOffsetMode = PixelOffsetMode.Default;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
        }
    }
}
