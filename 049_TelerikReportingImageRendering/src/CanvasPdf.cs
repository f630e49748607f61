/*
 * A canvas that forwards drawing calls to a PDF graphics object, converting millimetre coordinates
 * and sizes to points. Each pen is cloned, its width is scaled, and the clone is disposed after
 * the call; brushes and fonts pass through unchanged. Text has its tabs stripped. Multiline text
 * is split into lines by TextRenderer and each line is drawn on its own, shifted for vertical
 * alignment. Image source rectangles stay in pixels, and only the destination is converted.
 */
using System;
using System.Windows.Forms;
using Telerik.Reporting.Processing;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;

using GdiGraphics = System.Drawing.Graphics;
using Telerik.Reporting.ImageRendering;
using Telerik.Reporting.Pdf.Drawing;

namespace Telerik.Reporting.ImageRendering
{
    internal class CanvasPdf : CanvasBase
    {
        /// <summary>
        /// The graphics object is read through the document on every access, so the canvas follows
        /// whatever PDF graphics the document currently holds.
        /// </summary>
        private PdfGraphics PdfGraphics { get { return compositionPdf.PdfGraphics; } }

        private readonly DocumentPdf compositionPdf;
        private readonly Processing.IMeasureContext measureContext;

        public CanvasPdf(DocumentBase document, Processing.IMeasureContext measureContext)
            : base(document)
        {
            // The cast throws if the document is not a DocumentPdf.
            this.compositionPdf = (DocumentPdf)document;
            this.measureContext = measureContext;
        }

        /// <summary>
        /// The property is write-only; the clip is silently skipped while there is no PDF document
        /// or graphics yet.
        /// </summary>
        internal override RectangleF DrawingArea
        {
            set
            {
                if (this.compositionPdf.PdfDocument != null && this.PdfGraphics != null)
                {
                    RectangleF pointsDrawingArea = CanvasPdf.ToPoints(value);
                    this.PdfGraphics.SetClip(pointsDrawingArea);
                }
            }
        }

        #region Public Graphics methods

        /// <summary>
        /// The pen is cloned before scaling, so the caller's pen keeps its millimetre width.
        /// </summary>
        public override void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            using (Pen drawPen = CanvasPdf.ToPoints(pen))
            {
                PdfGraphics.DrawLine(drawPen, CanvasPdf.ToPoints(x1), CanvasPdf.ToPoints(y1), CanvasPdf.ToPoints(x2), CanvasPdf.ToPoints(y2));
            }
        }

        protected override void DrawRectangle(Pen pen, RectangleF rect)
        {
            using (Pen drawPen = CanvasPdf.ToPoints(pen))
            {
                PdfGraphics.DrawRectangle(drawPen, CanvasPdf.ToPoints(rect));
            }
        }

        public override void FillRectangle(Brush brush, RectangleF destRect)
        {
            this.PdfGraphics.FillRectangle(brush, CanvasPdf.ToPoints(destRect));
        }

        protected override void DrawPolygon(Pen pen, PointF[] points)
        {
            using (Pen drawPen = CanvasPdf.ToPoints(pen))
            {
                PdfGraphics.DrawPolygon(drawPen, CanvasPdf.ToPoints(points));
            }
        }

        public override void FillPolygon(Brush brush, PointF[] points)
        {
            PdfGraphics.FillPolygon(brush, CanvasPdf.ToPoints(points));
        }

        /// <summary>
        /// Only the layout rectangle is converted; the font is passed as it is.
        /// </summary>
        public override void DrawString(string s, Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            PdfGraphics.DrawString(StripTabs(s), font, brush, CanvasPdf.ToPoints(rect), format);
        }

        /// <summary>
        /// For vertical alignment, Near keeps dy at 0. With a rect height of 50 and a text height
        /// of 30, Center gives dy 10 and Far gives dy 20. The offset is added to each line's
        /// millimetre bounds before conversion.
        /// </summary>
        public override void DrawStringMultiline(string s, Font font, Brush brush, RectangleF rect, float lineHeight, StringFormat format)
        {
            RectangleF textBounds;
            var lines = Telerik.Reporting.Processing.TextRenderer.SplitText(this.measureContext, s, new Telerik.Reporting.Processing.FontWrapper(font), rect, 0, format, out textBounds);

            float dy = 0f;
            switch(format.LineAlignment)
            {
                case StringAlignment.Center: dy = (rect.Height - textBounds.Height) / 2f; break;
                case StringAlignment.Far: dy = (rect.Height - textBounds.Height); break;
            }

            foreach (var line in lines)
            {
                var r = line.TextBounds;
                r.Y += dy;
                PdfGraphics.DrawString(StripTabs(line.Text), font, brush, CanvasPdf.ToPoints(r), format);
            }
        }

        /// <summary>
        /// A source region narrower or shorter than one pixel draws nothing.
        /// </summary>
        public override void DrawImage(Image image, RectangleF destRectMm, RectangleF srcRectPx)
        {
            if (srcRectPx.Width < 1F || srcRectPx.Height < 1F)
            {
                return;
            }

            PdfGraphics.DrawImage(image, CanvasPdf.ToPoints(destRectMm), srcRectPx);
        }

        /// <summary>
        /// The path is rebuilt from converted points with the original point types and fill mode,
        /// and the rebuilt path is disposed after drawing.
        /// </summary>
        public override void DrawPath(Pen pen, Brush brush, System.Drawing.Drawing2D.GraphicsPath path)
        {
            using (Pen drawPen = CanvasPdf.ToPoints(pen))
            {
                PointF[] pathPoints = path.PathPoints;
                for (int i = 0; i < pathPoints.Length; i++)
                {
                    pathPoints[i] = CanvasPdf.ToPoints(pathPoints[i]);
                }

                using (System.Drawing.Drawing2D.GraphicsPath pointsPath = new System.Drawing.Drawing2D.GraphicsPath(pathPoints, path.PathTypes, path.FillMode))
                {
                    PdfGraphics.DrawPath(drawPen, brush, pointsPath);
                }
            }
        }

        /// <summary>
        /// Restore casts its argument to PdfGraphicsState, so only a value returned by Save should
        /// be passed back.
        /// </summary>
        public override object Save()
        {
            return PdfGraphics.Save();
        }

        public override void SetClip(RectangleF rect, System.Drawing.Drawing2D.CombineMode mode)
        {
            this.PdfGraphics.SetClip(CanvasPdf.ToPoints(rect), mode);
        }

        /// <summary>
        /// The translation distances are converted to points; the rotation angle below is passed
        /// unchanged.
        /// </summary>
        public override void TranslateTransform(float dx, float dy)
        {
            PdfGraphics.TranslateTransform(ToPoints(dx), ToPoints(dy));
        }

        public override void RotateTransform(float angle)
        {
            PdfGraphics.RotateTransform(angle);
        }

        public override void Restore(object gstate)
        {
            PdfGraphics.Restore((PdfGraphicsState)gstate);
        }
        #endregion

        #region Utility Functions

        public static RectangleF ToPoints(RectangleF rectMm)
        {
            return new RectangleF(
                                    CanvasPdf.ToPoints(rectMm.Left),
                                    CanvasPdf.ToPoints(rectMm.Top),
                                    CanvasPdf.ToPoints(rectMm.Width),
                                    CanvasPdf.ToPoints(rectMm.Height));
        }

        public static PointF ToPoints(PointF pointMm)
        {
            return new PointF(CanvasPdf.ToPoints(pointMm.X), CanvasPdf.ToPoints(pointMm.Y));
        }

        public static SizeF ToPoints(SizeF sizeMm)
        {
            return new SizeF(CanvasPdf.ToPoints(sizeMm.Width), CanvasPdf.ToPoints(sizeMm.Height));
        }

        public static PointF[] ToPoints(PointF[] pointsMm)
        {
            PointF[] pointsPt = new PointF[pointsMm.Length];

            for (int i = 0; i < pointsMm.Length; i++)
            {
                pointsPt[i] = CanvasPdf.ToPoints(pointsMm[i]);
            }

            return pointsPt;
        }

        /// <summary>
        /// There are 72 points per inch and 25.4 mm per inch, about 2.8346457 points per mm; for
        /// example, 210 mm becomes about 595.28 points.
        /// </summary>
        public static float ToPoints(float coordinateMm)
        {
            return coordinateMm * 2.8346457F;
        }

        /// <summary>
        /// The returned clone belongs to the caller, which disposes it.
        /// </summary>
        private static Pen ToPoints(Pen pen)
        {
            Pen res = (Pen)pen.Clone();
            res.Width = CanvasPdf.ToPoints(pen.Width);
            return res;
        }

        public static string StripTabs(string s)
        {
            // Null or empty strings and strings without a tab are returned as they are; for
            // example, "a\tb" becomes "ab".
            return string.IsNullOrEmpty(s) || !s.Contains("\t") ? s : s.Replace("\t", string.Empty);
        }

        #endregion
    }
}
