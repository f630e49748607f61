/*
 * Draws a circular magnifying lens over a UI element and moves it with the mouse. The constructor
 * builds a canvas of stacked ellipses and crosshair lines inside a single ContentPresenter. The
 * middle ellipse is filled with a VisualBrush of the adorned element, and the brush's Viewbox
 * selects the region being magnified. OnMouseMove, which the caller must route mouse events to,
 * moves both the Viewbox and the presenter to centre on the cursor. ZoomLevel resizes the Viewbox
 * and IsInverted switches a shared effect on the lens.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls.Effects;

using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows.Controls
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed.")]
    internal sealed class MagnifierAdorner : Adorner
    {
        /// <summary>
        /// One instance shared by every adorner. It is created in the static constructor and set as
        /// the lens Effect while IsInverted is true.
        /// </summary>
        private static readonly InvertEffect InvertEffect;

        /// <summary>
        /// Holds only contentPresenter. The VisualChildrenCount and GetVisualChild overrides expose
        /// it, so it is rendered and hit-tested as this adorner's child.
        /// </summary>
        private readonly VisualCollection children;

        private readonly ContentPresenter contentPresenter;

        private readonly Ellipse magnifierEllipse;

        /// <summary>
        /// Used as the lens's width and height; it is never below 50.
        /// </summary>
        private readonly double radius;

        private bool isInverted;

        /// <summary>
        /// Magnification in percent applied through the Viewbox: the sampled square has a side of
        /// radius * 100 / zoomLevel.
        /// </summary>
        private double zoomLevel;

        public MagnifierAdorner([NotNull] UIElement adornedElement, double radius)
            : base(adornedElement)
        {
            // Starts at 400. With radius 100 the Viewbox is 100 * 100 / 400 = 25 units wide and is
            // drawn into the 100-unit ellipse, so it is enlarged four times.
            this.zoomLevel = 400;
            this.contentPresenter = new ContentPresenter
                                    {
                                        HorizontalAlignment = HorizontalAlignment.Left,
                                        VerticalAlignment = VerticalAlignment.Top
                                    };
            this.children = new VisualCollection(this)
                            {
                                this.contentPresenter
                            };

            // Values below 50, negatives included, are raised to 50. All later sizes use the
            // clamped value.
            radius = radius < 50 ? 50 : radius;
            this.radius = radius;

            // Hit testing is off for the lens, so mouse input passes through it to the element
            // underneath.
            var content = new Canvas { IsHitTestVisible = false };

            var gripStartColor = Color.FromRgb(0xaa, 0xaa, 0xaa);
            var gripEndColor = Color.FromRgb(0x11, 0x11, 0x11);
            var gripLineColor1 = Color.FromRgb(0x55, 0x55, 0x55);
            var gripLineColor2 = Color.FromRgb(0xEE, 0xEE, 0xEE);

            // Absolute Viewbox units pick a region in the adorned element's coordinates. The
            // relative Viewport stretches that region over the whole ellipse.
            this.magnifierEllipse = new Ellipse
                                    {
                                        Width = radius,
                                        Height = radius,
                                        StrokeThickness = 3d,
                                        Fill = new VisualBrush
                                               {
                                                   ViewboxUnits = BrushMappingMode.Absolute,
                                                   Viewbox = new Rect(0d, 0d, (radius * 100d) / this.zoomLevel, (radius * 100d) / this.zoomLevel),
                                                   ViewportUnits = BrushMappingMode.RelativeToBoundingBox,
                                                   Viewport = new Rect(0d, 0d, 1d, 1d)
                                               },
                                        Stroke = new LinearGradientBrush
                                                 {
                                                     StartPoint = new Point(0d, 0d),
                                                     EndPoint = new Point(0d, 1),
                                                     GradientStops = new GradientStopCollection
                                                                     {
                                                                         new GradientStop(gripStartColor, 0d),
                                                                         new GradientStop(gripEndColor, 1d)
                                                                     }
                                                 }
                                    };

            // Children draw in the order they are added. The opaque white disc comes first so that
            // transparent parts of the sampled element do not show what lies under the lens. The
            // magnified image follows, then a thicker ring and the crosshair on top.
            content.Children.Add(
                    new Ellipse
                    {
                        Width = radius,
                        Height = radius,
                        Fill = Brushes.White
                    });

            content.Children.Add(this.magnifierEllipse);

            content.Children.Add(
                    new Ellipse
                    {
                        Width = radius,
                        Height = radius,
                        Stroke = new LinearGradientBrush
                                 {
                                     StartPoint = new Point(0d, 0d),
                                     EndPoint = new Point(0d, 1),
                                     GradientStops = new GradientStopCollection
                                                     {
                                                         new GradientStop(gripLineColor1, 0d),
                                                         new GradientStop(gripLineColor2, 1d)
                                                     }
                                 },
                        StrokeThickness = 5d
                    });

            // Crosshair arms stop short of the centre and of the edge by radius / 10. With radius
            // 100 the centre is 50 and the margin 10, so the horizontal arms run from 10 to 40 and
            // from 60 to 90 at y = 50, leaving a gap of 20 around the centre.
            var crosshairPoint = radius / 2;
            var crosshairMargin = radius / 10;
            var solidColorBrush = new SolidColorBrush(gripStartColor);

            content.Children.Add(
                    new Line
                    {
                        StrokeThickness = 1d,
                        Stroke = solidColorBrush,
                        X1 = crosshairMargin,
                        X2 = crosshairPoint - crosshairMargin,
                        Y1 = crosshairPoint,
                        Y2 = crosshairPoint
                    });
            content.Children.Add(
                    new Line
                    {
                        StrokeThickness = 1d,
                        Stroke = solidColorBrush,
                        X1 = crosshairPoint + crosshairMargin,
                        X2 = radius - crosshairMargin,
                        Y1 = crosshairPoint,
                        Y2 = crosshairPoint
                    });

            content.Children.Add(
                    new Line
                    {
                        StrokeThickness = 1d,
                        Stroke = solidColorBrush,
                        X1 = crosshairPoint,
                        X2 = crosshairPoint,
                        Y1 = crosshairMargin,
                        Y2 = crosshairPoint - crosshairMargin
                    });
            content.Children.Add(
                    new Line
                    {
                        StrokeThickness = 1d,
                        Stroke = solidColorBrush,
                        X1 = crosshairPoint,
                        X2 = crosshairPoint,
                        Y1 = crosshairPoint + crosshairMargin,
                        Y2 = radius - crosshairMargin
                    });

            // The brush samples the adorned element itself. It is reached here through the Fill
            // reference set above.
            var brush = (VisualBrush)this.magnifierEllipse.Fill;

            brush.Visual = adornedElement;

            this.contentPresenter.Content = content;
        }

        /// <summary>
        /// Only an actual change touches the lens Effect.
        /// </summary>
        internal bool IsInverted
        {
            get => this.isInverted;

            set
            {
                if (this.isInverted == value)
                {
                    return;
                }

                this.isInverted = value;
                this.magnifierEllipse.Effect = this.isInverted ? InvertEffect : null;
            }
        }

        /// <summary>
        /// A value almost equal to the current one is ignored. Otherwise the Viewbox is rebuilt at
        /// origin 0,0 with the new size and stays there until the next OnMouseMove moves it back
        /// under the cursor.
        /// </summary>
        internal double ZoomLevel
        {
            get => this.zoomLevel;

            set
            {
                if (MathPrecision.AlmostEqual(this.zoomLevel, value))
                {
                    return;
                }

                this.zoomLevel = value;

                var brush = (VisualBrush)this.magnifierEllipse.Fill;
                brush.Viewbox = new Rect(0d, 0d, (this.radius * 100d) / this.zoomLevel, (this.radius * 100d) / this.zoomLevel);
            }
        }

        protected override int VisualChildrenCount
        {
            get => this.children.Count;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "RCS1163:UnusedParameter", Justification = "Mandated.")]
        [SuppressMessage("Microsoft.Design", "IDE0060:RemoveUnusedParameter", Justification = "Mandated.")]
        internal void OnMouseMove(object sender, MouseEventArgs e)
        {
            var brush = (VisualBrush)this.magnifierEllipse.Fill;

            var position = e.MouseDevice.GetPosition(this.AdornedElement);

            // Rect is a value type, so this copy of the Viewbox is edited and then written back.
            // Without the assignment the change would have no effect.
            var rect = brush.Viewbox;

            var half_width = rect.Width / 2;

            var half_height = rect.Height / 2;

            // Centres the sampled square on the cursor. Example: a cursor at (200,150) with a
            // Viewbox 25 wide gives X = 187.5 and Y = 137.5.
            rect.X = position.X - half_width;
            rect.Y = position.Y - half_height;

            brush.Viewbox = rect;

            // Offsets the presenter by half the lens size so the lens is centred on the cursor.
            // With radius 100, a cursor at (200,150) puts its top-left corner at (150,100).
            var x = position.X - (this.radius * 0.5);
            var y = position.Y - (this.radius * 0.5);

            // The existing TranslateTransform is reused so that each mouse move does not allocate
            // a new one.
            if (this.contentPresenter.RenderTransform is TranslateTransform transform)
            {
                transform.X = x;
                transform.Y = y;
            }
            else
            {
                this.contentPresenter.RenderTransform = new TranslateTransform(x, y);
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The presenter is placed at the origin at its desired size. Its position on screen
            // comes only from the RenderTransform.
            this.contentPresenter.Arrange(new Rect(this.contentPresenter.DesiredSize));
            return finalSize;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Reviewed.")]
        protected override Visual GetVisualChild(int index)
        {
            return this.children[index];
        }

        /// <summary>
        /// Asks for the adorned element's full rendered size and measures the presenter within it.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            var width = this.AdornedElement.RenderSize.Width;
            var height = this.AdornedElement.RenderSize.Height;

            var desiredSize = new Size(width, height);
            this.contentPresenter.Measure(desiredSize);
            return desiredSize;
        }

        /// <summary>
        /// Runs once before first use and creates the shared InvertEffect.
        /// </summary>
        static MagnifierAdorner()
        {
            InvertEffect = new InvertEffect();
        }
    }
}
