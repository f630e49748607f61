/*
 * Describes a fixed-size rectangle overlay centred on a 3D point in a predefined layer and stroked
 * with a pen. One constructor takes a shape style and wraps CreatePen in a FastLazy, which builds
 * a frozen pen 2 units wide from the style's stroke brush. The other constructor takes a
 * ready-made pen and keeps it. ReleaseResources calls CreateResources, which replaces the FastLazy
 * only when a style was supplied, so a pen passed in directly is never swapped out.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Interactivity.Overlay
{
    public sealed class OverlayRectangle : OverlayShape
    {
        private readonly IShapeStyle style;
        /// <summary>
        /// Not readonly because ReleaseResources reassigns it through CreateResources.
        /// </summary>
        private FastLazy<Pen> pen;
        private readonly double height;
        private readonly Size size;
        private readonly double width;

        public OverlayRectangle(double width, double height, IPoint3 centerPosition, IPredefinedLayer layer, IShapeStyle style)
            : base(centerPosition, layer)
        {
            // Only NaN is rejected here, so negative or infinite widths and heights pass through
            // unchanged.
            if (double.IsNaN(width))
            {
                throw new ArgumentNullException(nameof(width));
            }

            if (double.IsNaN(height))
            {
                throw new ArgumentNullException(nameof(height));
            }

            if (centerPosition == null)
            {
                throw new ArgumentNullException(nameof(centerPosition));
            }

            if (style == null)
            {
                throw new ArgumentNullException(nameof(style));
            }

            this.style = style;
            this.width = width;
            this.height = height;
            // Width, height and Size are all fixed once the object is built.
            size = new Size(width, height);
            CreateResources();
        }

        public OverlayRectangle(double width, double height, IPoint3 centerPosition, IPredefinedLayer layer, Pen pen)
            : base(centerPosition, layer)
        {
            if (double.IsNaN(width))
            {
                throw new ArgumentNullException(nameof(width));
            }

            if (double.IsNaN(height))
            {
                throw new ArgumentNullException(nameof(height));
            }

            if (centerPosition == null)
            {
                throw new ArgumentNullException(nameof(centerPosition));
            }

            if (pen == null)
            {
                throw new ArgumentNullException(nameof(pen));
            }

            this.width = width;
            this.height = height;
            size = new Size(width, height);
            // In this constructor the style field stays null, so CreateResources returns early and
            // this pen is kept for the object's lifetime.
            this.pen = new FastLazy<Pen>(pen);
        }

        public double Height
        {
            get { return height; }
        }

        public Pen Pen
        {
            get { return pen.Value; }
        }

        public Size Size
        {
            get { return size; }
        }

        public double Width
        {
            get { return width; }
        }

        public override void ReleaseResources()
        {
            CreateResources();
        }

        private void CreateResources()
        {
            // The style field is null only in the pen-based constructor, so this return keeps the
            // caller's pen.
            if (style == null)
            {
                return;
            }

            pen = new FastLazy<Pen>(new Func<Pen>(CreatePen));
        }

        private Pen CreatePen()
        {
            var strokePen = new Pen(Extensions.StrokeBrush(style), 2d);
            // In WPF a frozen Pen can no longer be modified and can be shared across threads.
            strokePen.Freeze();
            return strokePen;
        }
    }
}
