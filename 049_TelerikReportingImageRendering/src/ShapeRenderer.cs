/*
 * Turns a shape's segments into one GDI+ GraphicsPath and draws it with a pen and an optional fill
 * brush built from the style. The target can be a canvas, a Graphics or a bitmap. The static
 * Render overloads create the pen and brush, draw once, and dispose both; an instance only borrows
 * the pen and brush it is given. Line shapes get a centred pen, and every other shape gets an
 * inset pen.
 */
using Telerik.Reporting.Drawing.Shapes;
using Telerik.Reporting.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing;
using Telerik.Reporting.ImageRendering;

namespace Telerik.Reporting.ImageRendering
{
    internal class ShapeRenderer
    {
        private Pen pen;
        private Brush brush;

        public static void Render(CanvasBase canvas, ShapeBase shape, IStyle style)
        {
            // Only LineShape skips the inset alignment.
            using (Pen pen = ShapeRenderer.CreatePen(style, !(shape is LineShape)))
            using (Brush brush = ShapeRenderer.CreateBrush(style))
            {
                ShapeRenderer shapeRenderer = new ShapeRenderer(pen, brush);
                shapeRenderer.Draw(canvas, shape);
            }
        }

        public static void Render(Graphics g, ShapeBase shape, IStyle style)
        {
            using (Pen pen = ShapeRenderer.CreatePen(style, !(shape is LineShape)))
            using (Brush brush = ShapeRenderer.CreateBrush(style))
            {
                ShapeRenderer shapeRenderer = new ShapeRenderer(pen, brush);
                shapeRenderer.Draw(g, shape);
            }
        }

        /// <summary>
        /// The bitmap's graphics use millimetres as the page unit, matching the millimetre widths
        /// and coordinates in the style and shape.
        /// </summary>
        public static void Render(Bitmap bitmap, ShapeBase shape, IStyle style)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;

                Render(g, shape, style);
            }
        }

        public ShapeRenderer(Pen pen, Brush brush)
        {
            this.pen = pen;
            this.brush = brush;
        }

        /// <summary>
        /// The shape is drawn as if its Bounds were the given integer rectangle, and then the
        /// original bounds are put back.
        /// </summary>
        public void Draw(CanvasBase canvas, ShapeBase shape, System.Drawing.Rectangle bounds)
        {
            System.Drawing.RectangleF drawingBounds = shape.Bounds;

            shape.Bounds = bounds;

            this.Draw(canvas, shape);

            shape.Bounds = drawingBounds;
        }

        /// <summary>
        /// The brush may be null here when the background is fully transparent.
        /// </summary>
        public void Draw(CanvasBase canvas, ShapeBase shape)
        {
            using (GraphicsPath path = CreateGraphicsPath(shape))
            {
                canvas.DrawPath(pen, brush, path);
            }
        }

        /// <summary>
        /// The fill goes first so the outline is painted on top of it; either step is skipped when
        /// its tool is null.
        /// </summary>
        public void Draw(Graphics g, ShapeBase shape)
        {
            using (GraphicsPath path = CreateGraphicsPath(shape))
            {
                if (brush != null)
                {
                    g.FillPath(brush, path);
                }

                if (pen != null)
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Dashed maps to Dash and Dotted to Dot, and every other line style draws solid. The width
        /// is converted to millimetres.
        /// </summary>
        private static Pen CreatePen(IStyle style, bool useInsetPen)
        {
            Pen pen = new Pen(style.Color, style.LineWidth.ToMm());

            switch (style.LineStyle)
            {
                case LineStyle.Dashed:
                    pen.DashStyle = DashStyle.Dash;
                    break;
                case LineStyle.Dotted:
                    pen.DashStyle = DashStyle.Dot;
                    break;
                default:
                    pen.DashStyle = DashStyle.Solid;
                    break;
            }

            if (useInsetPen)
            {
                pen.Alignment = PenAlignment.Inset;
            }

            return pen;
        }

        private static Brush CreateBrush(IStyle style)
        {
            // A background with alpha 0, such as a transparent color, yields no brush, so the
            // shape is outlined but not filled.
            if (style.BackgroundColor.A == 0)
            {
                return null;
            }

            return new SolidBrush(style.BackgroundColor);
        }

        /// <summary>
        /// All segments go into a single path in enumeration order; segment types other than line,
        /// Bezier and ellipse are ignored.
        /// </summary>
        private GraphicsPath CreateGraphicsPath(ShapeBase shape)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            foreach (IShapeSegment segment in shape)
            {
                if (segment is LineSegment)
                {
                    this.AddLine(graphicsPath, (LineSegment)segment);
                }
                else if (segment is BezierSegment)
                {
                    this.AddBezier(graphicsPath, (BezierSegment)segment);
                }
                else if (segment is Ellipse)
                {
                    this.AddEllipse(graphicsPath, (Ellipse)segment);
                }
            }

            return graphicsPath;
        }

        private void AddLine(GraphicsPath path, LineSegment segment)
        {
            path.AddLine(segment.StartPoint, segment.EndPoint);
        }

        private void AddBezier(GraphicsPath path, BezierSegment segment)
        {
            path.AddBezier(segment.StartPoint, segment.ControlPoint1,
                segment.ControlPoint2, segment.EndPoint);
        }

        private void AddEllipse(GraphicsPath path, Ellipse segment)
        {
            path.AddEllipse(segment.Rectangle);
        }
    }
}
