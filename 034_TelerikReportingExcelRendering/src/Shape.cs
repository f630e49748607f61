using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ExcelRendering
{
    class Shape : RenderingItem
    {
        readonly Telerik.Reporting.Processing.Shape reportShape;
        public Shape(ProcessingElement processingElement)
            :
            base(processingElement)
        {
            // A direct cast, so an element of another type throws here; a null element passes and
            // is skipped at render time.
            this.reportShape = (Telerik.Reporting.Processing.Shape)processingElement;
        }

        /// <summary>
        /// Left empty so no cell background is painted; the shape's fill is drawn into the picture
        /// instead.
        /// </summary>
        protected override void RenderBackround()
        {
        }

        protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
        {
            // Nothing is rendered until a range has been assigned.
            if (this.Range != null && this.reportShape != null)
            {
                // Merging lets the single picture cover the whole cell block.
                this.Range.Merged = true;
                // Rounded up so a fractional size still fits, e.g. 10.2 px gives 11. A zero
                // measurement gives 0, which the Bitmap constructor rejects.
                int width = (int)Math.Ceiling(Unit.Mm(this.reportShape.Measurements.Width).FPixels); 
                int height = (int)Math.Ceiling(Unit.Mm(this.reportShape.Measurements.Height).FPixels);
                Bitmap bitmap = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    ShapeRendererEx.Render(this.reportShape, g);
                }

                // The bitmap is sized from the shape's own measurements, while the picture is
                // placed at the layout size, so the two may differ and the image gets scaled.
                double layoutWidth = this.Size.Width.ChangeType(UnitType.Pixel).Value;
                double layoutHeight = this.Size.Height.ChangeType(UnitType.Pixel).Value;

                this.Range.AddPicture(bitmap, 0, 0, layoutWidth, layoutHeight);
            }
        }
    }

    /// <summary>
    /// Used for shape rendering
    /// </summary>
    class ShapeRendererEx     
    {
        System.Drawing.Pen pen;
        System.Drawing.Brush brush;

        /// <summary>
        /// Renders the specified <see cref="Telerik.Reporting.Processing.Shape"/> using the supplied <see cref="Graphics"/>.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="g">The graphics object.</param>
        public static void Render(Telerik.Reporting.Processing.Shape shape, System.Drawing.Graphics g)
        {
            Telerik.Reporting.Drawing.Shapes.ShapeBase shapeBase = shape.GetShape();
            // Inset keeps the stroke inside closed outlines; a line has no inside, so it keeps
            // centred alignment.
            bool useInsetAlignment = !(shapeBase is LineShape);

            using (var pen = CreatePen(shape.StyleRaw, useInsetAlignment))
            using (var brush = CreateBrush(shape))
            {
                ShapeRendererEx renderer = new ShapeRendererEx(pen, brush);
                // One pixel is taken off so the right and bottom edges land on the last pixel,
                // e.g. 100 px wide ends at x = 99.
                Rectangle bounds = new Rectangle(0, 0, Unit.Mm(shape.Measurements.Width).Pixels - 1, Unit.Mm(shape.Measurements.Height).Pixels - 1);                  
                renderer.Draw(g, shapeBase, bounds);
            }          
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeRendererEx"/> class.
        /// </summary>
        /// <param name="pen">The <see cref="System.Drawing.Pen"/> for rendering.</param>
        /// <param name="brush">The <see cref="System.Drawing.Brush"/> for rendering.</param>
        public ShapeRendererEx(System.Drawing.Pen pen, System.Drawing.Brush brush)
        {
            this.pen = pen;
            this.brush = brush;            
        }

        /// <summary>
        /// Draws the specified <see cref="Telerik.Reporting.Drawing.Shapes.ShapeBase"/> using the specified bounds for the shape and <see cref="Graphics"/>.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> object.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="shape">The <see cref="Telerik.Reporting.Drawing.Shapes.ShapeBase"/>.</param>
        public void Draw(Graphics g, ShapeBase shape, Rectangle bounds)
        {
            // The pixel rectangle replaces the shape's bounds only while drawing, then the
            // original bounds are put back.
            RectangleF oldBounds = shape.Bounds;
            shape.Bounds = bounds;
            this.Draw(g, shape);
            shape.Bounds = oldBounds;
        }

        /// <summary>
        /// Draws the specified <see cref="Telerik.Reporting.Drawing.Shapes.ShapeBase"/> shape using the supplied <see cref="Graphics"/>.
        /// </summary>
        /// <param name="g">The graphics object.</param>
        /// <param name="shape">The <see cref="Telerik.Reporting.Drawing.Shapes.ShapeBase"/>.</param>
        public void Draw(Graphics g, ShapeBase shape)
        {
            using (GraphicsPath path = CreateGraphicsPath(shape))
            {
                // Fill comes first so the outline is drawn on top of it.
                g.FillPath(this.brush, path);
                g.DrawPath(this.pen, path);
            }
        }

        /// <summary>
        /// Creates a Pen object from an IStyle object.
        /// </summary>
        /// <param name="style">The style.<see cref="IStyle"/>.</param>
        /// <param name="useInsetAlignment">if set to <c>true</c> uses inset alignment.</param>
        /// <returns></returns>
        private static System.Drawing.Pen CreatePen(IStyle style, bool useInsetAlignment)
        {
            System.Drawing.Pen pen = new System.Drawing.Pen(style.Color, (float)style.LineWidth.Pixels);

            // Any line style other than dashed or dotted is drawn solid.
            switch (style.LineStyle)
            {
                case Drawing.LineStyle.Dashed:
                    pen.DashStyle = DashStyle.Dash;
                    break;
                case Drawing.LineStyle.Dotted:
                    pen.DashStyle = DashStyle.Dot;
                    break;
                default:
                    pen.DashStyle = DashStyle.Solid;
                    break;
            }

            if (useInsetAlignment)
            {
                pen.Alignment = PenAlignment.Inset;
            }

            return pen;
        }

        /// <summary>
        /// Creates the brush.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns></returns>
        private static Brush CreateBrush(Telerik.Reporting.Processing.Shape shape)
        {
            return new SolidBrush(shape.StyleRaw.BackgroundColor);
        }
        
        /// <summary>
        /// Creates the graphics path.
        /// </summary>
        /// <param name="shape">The <see cref="Telerik.Reporting.Drawing.Shapes.ShapeBase"/> shape.</param>
        /// <returns>The corresponding <see cref="System.Drawing.Drawing2D.GraphicsPath"/> path</returns>
        private GraphicsPath CreateGraphicsPath(ShapeBase shape)
        {
            GraphicsPath path = new GraphicsPath();

            // Segments are added to one path in order; segment types other than line, Bezier and
            // ellipse are skipped.
            foreach (IShapeSegment segment in shape)
            {
                if (segment is LineSegment)
                {
                    AddLine(path, (LineSegment)segment);
                }
                else if (segment is BezierSegment)
                {
                    AddBezier(path, (BezierSegment)segment);
                }
                else if (segment is Ellipse)
                {
                    this.AddEllipse(path, (Ellipse)segment);
                }
            }

            return path;
        }

        /// <summary>
        /// Adds a line segment to the graphics path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="segment">The segment.</param>
        private void AddLine(GraphicsPath path, LineSegment segment)
        {
            path.AddLine(segment.StartPoint, segment.EndPoint);
        }

        /// <summary>
        /// Adds a bezier segment to the graphics path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="segment">The segment.</param>
        private void AddBezier(GraphicsPath path, BezierSegment segment)
        {
            path.AddBezier(segment.StartPoint, segment.ControlPoint1, segment.ControlPoint2, segment.EndPoint);
        }

        /// <summary>
        /// Adds a ellipse to the graphics path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="segment">The segment.</param>
        private void AddEllipse(GraphicsPath path, Ellipse segment)
        {            
            path.AddEllipse(segment.Rectangle);
        }
    }
}
