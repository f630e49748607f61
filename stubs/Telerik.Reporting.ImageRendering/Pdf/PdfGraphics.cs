// Stand-in for the reporting engine's drawing surface of a PDF page (Telerik.Reporting.Pdf.Drawing.PdfGraphics); the PDF writer is not rebuilt: drawing records nothing; compiled into the image rendering part, only the
// members the parts in this repository use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Telerik.Reporting.Pdf.Drawing
{
    internal class PdfGraphics : IDisposable
    {
        public PdfGraphics(PdfPageDictionary page, Graphics measureGraphics)
        {
        }

        public void SetClip(RectangleF rect)
        {
        }

        public void SetClip(RectangleF rect, CombineMode mode)
        {
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
        }

        public void DrawRectangle(Pen pen, RectangleF rect)
        {
        }

        public void FillRectangle(Brush brush, RectangleF rect)
        {
        }

        public void DrawPolygon(Pen pen, PointF[] points)
        {
        }

        public void FillPolygon(Brush brush, PointF[] points)
        {
        }

        public void DrawString(string s, Font font, Brush brush, RectangleF rect, StringFormat format)
        {
        }

        public void DrawImage(Image image, RectangleF destRect, RectangleF srcRect)
        {
        }

        public void DrawPath(Pen pen, Brush brush, GraphicsPath path)
        {
        }

        public PdfGraphicsState Save()
        {
            return new PdfGraphicsState();
        }

        public void Restore(PdfGraphicsState state)
        {
        }

        public void TranslateTransform(float dx, float dy)
        {
        }

        public void TranslateTransform(float dx, float dy, PdfMatrixOrder order)
        {
        }

        public void RotateTransform(float angle)
        {
        }

        public void Dispose()
        {
        }
    }
}
