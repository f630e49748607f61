// Stand-in for the reporting engine's drawing surface of an output document (CanvasBase); coordinates in millimetres; compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Telerik.Reporting.ImageRendering
{
    internal abstract class CanvasBase
    {
        protected CanvasBase(DocumentBase document)
        {
            this.Document = document;
        }

        protected DocumentBase Document { get; private set; }

        /// <summary>
        /// The GDI+ surface of a GDI canvas; other canvases have none.
        /// </summary>
        public Graphics Graphics { get; set; }

        internal abstract RectangleF DrawingArea { set; }

        public abstract void DrawLine(Pen pen, float x1, float y1, float x2, float y2);

        public void DrawLine(Pen pen, PointF point1, PointF point2)
        {
            this.DrawLine(pen, point1.X, point1.Y, point2.X, point2.Y);
        }

        protected abstract void DrawRectangle(Pen pen, RectangleF rect);

        public abstract void FillRectangle(Brush brush, RectangleF destRect);

        protected abstract void DrawPolygon(Pen pen, PointF[] points);

        public abstract void FillPolygon(Brush brush, PointF[] points);

        public abstract void DrawString(string s, Font font, Brush brush, RectangleF rect, StringFormat format);

        public abstract void DrawStringMultiline(string s, Font font, Brush brush, RectangleF rect, float lineHeight, StringFormat format);

        public abstract void DrawImage(Image image, RectangleF destRectMm, RectangleF srcRectPx);

        public abstract void DrawPath(Pen pen, Brush brush, GraphicsPath path);

        public abstract object Save();

        public abstract void Restore(object gstate);

        public abstract void SetClip(RectangleF rect, CombineMode mode);

        public void SetClipOnPage(RectangleF rect, CombineMode mode)
        {
            this.SetClip(rect, mode);
        }

        public abstract void TranslateTransform(float dx, float dy);

        public abstract void RotateTransform(float angle);
    }
}
