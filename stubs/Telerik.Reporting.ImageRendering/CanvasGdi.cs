// Stand-in for the reporting engine's GDI+ drawing surface (CanvasGdi): draws on the canvas Graphics, in millimetres; compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Telerik.Reporting.ImageRendering
{
    internal class CanvasGdi : CanvasBase
    {
        public CanvasGdi(DocumentBase document)
            : base(document)
        {
        }

        internal override RectangleF DrawingArea
        {
            set { this.Graphics.SetClip(value); }
        }

        public override void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            this.Graphics.DrawLine(pen, x1, y1, x2, y2);
        }

        protected override void DrawRectangle(Pen pen, RectangleF rect)
        {
            this.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public override void FillRectangle(Brush brush, RectangleF destRect)
        {
            this.Graphics.FillRectangle(brush, destRect);
        }

        protected override void DrawPolygon(Pen pen, PointF[] points)
        {
            this.Graphics.DrawPolygon(pen, points);
        }

        public override void FillPolygon(Brush brush, PointF[] points)
        {
            this.Graphics.FillPolygon(brush, points);
        }

        public override void DrawString(string s, Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            this.Graphics.DrawString(s, font, brush, rect, format);
        }

        public override void DrawStringMultiline(string s, Font font, Brush brush, RectangleF rect, float lineHeight, StringFormat format)
        {
            this.Graphics.DrawString(s, font, brush, rect, format);
        }

        public override void DrawImage(Image image, RectangleF destRectMm, RectangleF srcRectPx)
        {
            this.Graphics.DrawImage(image, destRectMm, srcRectPx, GraphicsUnit.Pixel);
        }

        public override void DrawPath(Pen pen, Brush brush, GraphicsPath path)
        {
            if (brush != null)
            {
                this.Graphics.FillPath(brush, path);
            }
            this.Graphics.DrawPath(pen, path);
        }

        public override object Save()
        {
            return this.Graphics.Save();
        }

        public override void Restore(object gstate)
        {
            this.Graphics.Restore((GraphicsState)gstate);
        }

        public override void SetClip(RectangleF rect, CombineMode mode)
        {
            this.Graphics.SetClip(rect, mode);
        }

        public override void TranslateTransform(float dx, float dy)
        {
            this.Graphics.TranslateTransform(dx, dy);
        }

        public override void RotateTransform(float angle)
        {
            this.Graphics.RotateTransform(angle);
        }
    }
}
