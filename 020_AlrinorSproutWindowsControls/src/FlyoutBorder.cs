/*
 * Draws a WPF content control's outline as path geometry: a body rectangle inset by the pointer
 * size, an optional triangular pointer on one side, rounded top corners, and an optional header
 * band. OnApplyTemplate gets the template parts and hooks the canvas's SizeChanged; that event and
 * the changes to BorderShape, HeaderHeight and the three pointer properties all lead to Redraw.
 * Redraw reads the canvas's laid-out size, builds the body figure in GetMainFigureRounded and, for
 * the header shape, the header figure in GetHeaderFigure. It does nothing until the canvas exists
 * and has a positive size. The control's own SizeChanged raises MinWidth and MinHeight to the
 * current size.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.Windows.Shapes;

    /// <summary>
    /// Expects template parts named Canvas, Path, HeaderPath and TextBlock. Redraw dereferences
    /// Path and HeaderPath whenever Canvas is present, so a template that supplies Canvas must
    /// supply both paths.
    /// </summary>
    public class FlyoutBorder : ContentControl
    {
        /// <summary>
        /// Registered in the static constructor; the CLR properties below only wrap GetValue and
        /// SetValue.
        /// </summary>
        public static readonly DependencyProperty BorderShapeProperty;
        public static readonly DependencyProperty CornerRadiusProperty;
        public static readonly DependencyProperty HeaderBrushProperty;
        public static readonly DependencyProperty HeaderHeightProperty;
        public static readonly DependencyProperty PointerDirectionProperty;
        public static readonly DependencyProperty PointerPositionProperty;
        public static readonly DependencyProperty PointerSizeProperty;
        public static readonly DependencyProperty TitleProperty;

        /// <summary>
        /// Template part whose ActualWidth and ActualHeight are the drawing bounds for both paths;
        /// null before the template is applied.
        /// </summary>
        private FrameworkElement canvas;

        /// <summary>
        /// Receives the header band geometry and has its visibility switched by Redraw.
        /// </summary>
        private Path headerpath;

        /// <summary>
        /// Receives the body geometry on each successful Redraw.
        /// </summary>
        private Path path;

        /// <summary>
        /// Shown only for the WithHeader shape, with its height kept equal to HeaderHeight.
        /// </summary>
        private TextBlock textblock;

        /// <summary>
        /// CornerRadius, HeaderBrush and Title get no change callback here, so setting CornerRadius
        /// alone does not redraw; the new radius appears at the next redraw caused by a size or
        /// other property change.
        /// </summary>
        static FlyoutBorder()
        {
            BorderShapeProperty = DependencyProperty.Register(
                "BorderShape",
                typeof(FlyoutBorderShape),
                typeof(FlyoutBorder),
                new PropertyMetadata(
                    FlyoutBorderShape.TopCornerRounded,
                    OnBorderShapeChanged));
            CornerRadiusProperty = DependencyProperty.Register(
                "CornerRadius",
                typeof(double),
                typeof(FlyoutBorder),
                new PropertyMetadata(0.0));
            HeaderBrushProperty = DependencyProperty.Register(
                "HeaderBrush",
                typeof(Brush),
                typeof(FlyoutBorder),
                new PropertyMetadata(Brushes.Black));
            HeaderHeightProperty = DependencyProperty.Register(
                "HeaderHeight",
                typeof(double),
                typeof(FlyoutBorder),
                new PropertyMetadata(30.0, OnHeaderHeightChanged));
            // None is the default, so a fresh control draws no pointer and its body reaches the
            // bottom edge of the canvas.
            PointerDirectionProperty = DependencyProperty.Register(
                "PointerDirection",
                typeof(PointerDirection),
                typeof(FlyoutBorder),
                new PropertyMetadata(PointerDirection.None, OnPointerDirectionChanged));
            // PointerPosition is a percentage along the pointer's side. The validate callback
            // rejects values outside 0 to 100, and SetValue then throws ArgumentException.
            PointerPositionProperty = DependencyProperty.Register(
                "PointerPosition",
                typeof(double),
                typeof(FlyoutBorder),
                new PropertyMetadata(50.0, OnPointerPositionChanged),
                CheckPointerPosition);
            // PointerSize is the pointer's height in pixels and half its base width. It is also
            // the inset on every side of the body, and validation allows only 5 to 20.
            PointerSizeProperty = DependencyProperty.Register(
                "PointerSize",
                typeof(int),
                typeof(FlyoutBorder),
                new PropertyMetadata(10, OnPointerSizePropertyChanged),
                CheckPointerSizeProperty);
            TitleProperty = DependencyProperty.Register(
                "Title",
                typeof(string),
                typeof(FlyoutBorder),
                new PropertyMetadata(null));
            // Defaults MinWidth and MinHeight to 100 for this type, and coerces them so that they
            // never drop below 25.
            MinWidthProperty.OverrideMetadata(
                typeof(FlyoutBorder),
                new FrameworkPropertyMetadata(
                    100.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    OmMinWidthOrHeightChanged,
                    CheckMinWidthOrHeight));

            MinHeightProperty.OverrideMetadata(
                typeof(FlyoutBorder),
                new FrameworkPropertyMetadata(
                    100.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    OmMinWidthOrHeightChanged,
                    CheckMinWidthOrHeight));
        }

        public FlyoutBorder()
        {
            // Each size change feeds back into MinWidth and MinHeight (see
            // FlyoutBorderSizeChanged).
            this.SizeChanged += this.FlyoutBorderSizeChanged;
        }

        public FlyoutBorderShape BorderShape
        {
            get => (FlyoutBorderShape)GetValue(BorderShapeProperty);
            set => SetValue(BorderShapeProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Brush HeaderBrush
        {
            get => (Brush)GetValue(HeaderBrushProperty);
            set => SetValue(HeaderBrushProperty, value);
        }

        public double HeaderHeight
        {
            get => (double)GetValue(HeaderHeightProperty);
            set => SetValue(HeaderHeightProperty, value);
        }

        public PointerDirection PointerDirection
        {
            get => (PointerDirection)GetValue(PointerDirectionProperty);
            set => SetValue(PointerDirectionProperty, value);
        }

        public double PointerPosition
        {
            get => (double)GetValue(PointerPositionProperty);
            set => SetValue(PointerPositionProperty, value);
        }

        public int PointerSize
        {
            get => (int)GetValue(PointerSizeProperty);
            set => SetValue(PointerSizeProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Only WithHeader shows the header; TopCornerRounded and Rectangle do not.
        /// </summary>
        private bool ShowHeader => BorderShape == FlyoutBorderShape.WithHeader;

        /// <summary>
        /// The parts are read with as-casts, so a missing or wrongly typed part leaves its field
        /// null. The null checks below skip it, but Redraw still depends on the paths.
        /// </summary>
        public override void OnApplyTemplate()
        {
            this.canvas = this.GetTemplateChild("Canvas") as FrameworkElement;
            this.path = this.GetTemplateChild("Path") as Path;
            this.headerpath = this.GetTemplateChild("HeaderPath") as Path;
            this.textblock = this.GetTemplateChild("TextBlock") as TextBlock;

            if (this.canvas != null)
            {
                // Every canvas resize redraws, which is also what produces the first drawing once
                // layout gives the canvas a size.
                this.canvas.SizeChanged += this.CanvasSizeChanged;
            }

            if (this.textblock != null)
            {
                // Matches the TextBlock to the current BorderShape, because OnBorderShapeChanged
                // may have run before the template existed.
                if (this.ShowHeader)
                {
                    this.textblock.Visibility = Visibility.Visible;
                    this.textblock.Height = this.HeaderHeight;
                }
                else
                {
                    this.textblock.Visibility = Visibility.Collapsed;
                }
            }

            // With ShadowDepth 0 the shadow has no offset, so it shows as an even blur around all
            // sides and Direction has no visible effect.
            this.Effect = new DropShadowEffect { BlurRadius = 8, Color = Colors.DarkGray, Direction = 0, ShadowDepth = 0 };
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Coerce callback for MinWidth and MinHeight: 10 becomes 25, 25 stays 25, and 40 stays 40.
        /// </summary>
        private static object CheckMinWidthOrHeight(DependencyObject d, object value)
        {
            var valueToCheck = (double)value;
            return valueToCheck > 25 ? valueToCheck : 25;
        }

        /// <summary>
        /// A value such as 100.5 or -1 fails this check.
        /// </summary>
        private static bool CheckPointerPosition(object value)
        {
            var valueToCheck = (double)value;
            return valueToCheck >= 0 && valueToCheck <= 100;
        }

        /// <summary>
        /// The int must lie between 5 and 20 inclusive; 4 and 21 are rejected.
        /// </summary>
        private static bool CheckPointerSizeProperty(object value)
        {
            var valueToCheck = (int)value;
            return valueToCheck >= 5 && valueToCheck <= 20;
        }

        /// <summary>
        /// Turns a percentage into an offset along a side of the given length and keeps the pointer
        /// at least 2 × pointerSize from each end. Example: percent 50, length 200, pointerSize 10
        /// gives 100, and reversed gives 100 too; percent 5 gives 10, which is raised to 20, and
        /// reversed gives 180.
        /// </summary>
        private static double GetDifference(double percent, double length, double pointerSize, bool reverse)
        {
            var difference = length * (percent / 100);

            if (difference < 2 * pointerSize)
            {
                difference = 2 * pointerSize;
            }

            // This clamp runs second, so it wins when length is under 4 × pointerSize. With length
            // 30 and pointerSize 10, a result raised to 20 is cut back to 10, and with larger
            // pointer sizes it can go negative.
            if (difference > length - (2 * pointerSize))
            {
                difference = length - (2 * pointerSize);
            }

            // Reversing measures the offset from the other end. The callers subtract the result
            // from the width or height, so reverse decides which end the percentage counts from.
            if (reverse)
            {
                difference = length - difference;
            }

            return difference;
        }

        /// <summary>
        /// Looks up FrameworkElement's non-public static NotifyMinSizeChanged by reflection and
        /// invokes it with the same object and change arguments.
        /// </summary>
        private static void OmMinWidthOrHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var type = typeof(FrameworkElement);
            var method = type.GetMethod(
                "NotifyMinSizeChanged",
                BindingFlags.Static | BindingFlags.NonPublic);
            method.Invoke(null, new object[] { d, e });
        }

        /// <summary>
        /// These static callbacks cast the dependency object to FlyoutBorder and forward to the
        /// instance handlers below.
        /// </summary>
        private static void OnBorderShapeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlyoutBorder)d).OnBorderShapeChanged(e);
        }

        private static void OnHeaderHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlyoutBorder)d).OnHeaderHeightChanged(e);
        }

        private static void OnPointerDirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlyoutBorder)d).OnPointerDirectionChanged(e);
        }

        private static void OnPointerPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlyoutBorder)d).OnPointerPositionChanged(e);
        }

        private static void OnPointerSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlyoutBorder)d).OnPointerSizePropertyChanged(e);
        }

        /// <summary>
        /// The canvas size is the geometry's input, so any resize rebuilds both figures.
        /// </summary>
        private void CanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.Redraw();
        }

        /// <summary>
        /// Layout respects MinWidth and MinHeight, so after this runs the control is not arranged
        /// smaller than any size it has reached. The values still pass through the coerce
        /// callback's floor of 25.
        /// </summary>
        private void FlyoutBorderSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = e.NewSize.Height;
            this.MinWidth = e.NewSize.Width;
        }

        /// <summary>
        /// Builds the header band from y = p down to y = h, where Redraw passes h = HeaderHeight +
        /// pointerSize, so the band is HeaderHeight tall. Left and right are inset by p, and both
        /// top corners use arcs of radius cr.
        /// </summary>
        private PathFigure GetHeaderFigure(double w, double h, int p, double cr)
        {
            PathFigure mf;

            // Only an upward pointer sits on the header. It uses the same offset as the body
            // figure so that the two triangles line up, and it runs clockwise from the tip at y =
            // 0.
            if (this.PointerDirection == PointerDirection.Up)
            {
                var pd = GetDifference(this.PointerPosition, w, p, false);

                mf = new PathFigure(
                    new Point(w - pd, 0),
                    new List<PathSegment>
                    {
                        new LineSegment(new Point(w - pd + p, p), true),
                        new LineSegment(new Point(w - p - cr, p), true),
                        new ArcSegment(new Point(w - p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                        new LineSegment(new Point(w - p, h), true),
                        new LineSegment(new Point(p, h), true),
                        new LineSegment(new Point(p, p + cr), true),
                        new ArcSegment(new Point(p + cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                        new LineSegment(new Point(w - pd - p, p), true)
                    },
                    true);
            }
            else
            {
                // For every other direction the band starts at the top of the right side and has
                // no pointer. It always includes the arc segments, since there is no separate
                // branch for a zero radius.
                mf = new PathFigure(
                    new Point(w - p, p + cr),
                    new List<PathSegment>
                    {
                        new LineSegment(new Point(w - p, h), true),
                        new LineSegment(new Point(p, h), true),
                        new LineSegment(new Point(p, p + cr), true),
                        new ArcSegment(new Point(p + cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                        new LineSegment(new Point(w - p - cr, p), true),
                        new ArcSegment(new Point(w - p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true)
                    },
                    true);
            }

            return mf;
        }

        /// <summary>
        /// Builds the body outline as one closed figure. Each pointer is a triangle with its tip on
        /// the canvas edge and a base 2p wide on the inset edge p away, and only the two top
        /// corners are ever rounded. With a positive radius the top corners get quarter arcs, and
        /// the 45-degree rotation has no effect because both radii are equal. Otherwise straight
        /// lines join the corner points.
        /// </summary>
        private PathFigure GetMainFigureRounded(double w, double h, double p, double cr)
        {
            PathFigure mf;

            switch (this.PointerDirection)
            {
                case PointerDirection.Up:
                    // With reverse false, the tip x is w − pd, so the position counts from the
                    // right edge: w = 200, p = 10 and 25% give pd = 50 and a tip at x = 150.
                    var pd = GetDifference(this.PointerPosition, w, p, false);

                    // Runs clockwise: tip, right half of the base, top-right arc, right side,
                    // bottom at h − p, left side, top-left arc, then back to the left half of the
                    // base.
                    if (cr > 0)
                    {
                        mf = new PathFigure(
                        new Point(w - pd, 0),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - pd + p, p), true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new ArcSegment(new Point(w - p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new ArcSegment(new Point(p + cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - pd - p, p), true)
                            },
                        true);
                    }
                    else
                    {
                        mf = new PathFigure(
                        new Point(w - pd, 0),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - pd + p, p), true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new LineSegment(new Point(w - pd - p, p), true)
                            },
                        true);
                    }

                    break;
                // Down uses reverse true, so the tip x equals the clamped offset itself and the
                // position counts from the left edge: 25% of 200 puts the tip at x = 50.
                case PointerDirection.Down:
                    pd = GetDifference(this.PointerPosition, w, p, true);

                    if (cr > 0)
                    {
                        // Runs the other way round from Up (bottom right, right side, top, left
                        // side), which is why these arcs use Counterclockwise sweep.
                        mf = new PathFigure(
                        new Point(w - pd, h),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - pd + p, h - p), true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(w - p, p + cr), true),
                                new ArcSegment(new Point(w - p - cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Counterclockwise, true),
                                new LineSegment(new Point(p + cr, p), true),
                                new ArcSegment(new Point(p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Counterclockwise, true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(w - pd - p, h - p), true)
                            },
                        true);
                    }
                    else
                    {
                        mf = new PathFigure(
                        new Point(w - pd, h),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - pd + p, h - p), true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(w - p, p + cr), true),
                                new LineSegment(new Point(p + cr, p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(w - pd - p, h - p), true)
                            },
                        true);
                    }

                    break;
                // The offset runs along the height and the tip y is h − pd, so the position counts
                // from the bottom: h = 200 and 25% put the tip at y = 150 on the left edge.
                case PointerDirection.Left:
                    pd = GetDifference(this.PointerPosition, h, p, false);

                    if (cr > 0)
                    {
                        mf = new PathFigure(
                        new Point(0, h - pd),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(p, h - pd - p), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new ArcSegment(new Point(p + cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new ArcSegment(new Point(w - p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(p, h + p - pd), true)
                            },
                        true);
                    }
                    else
                    {
                        mf = new PathFigure(
                        new Point(0, h - pd),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(p, h - pd - p), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(p, h + p - pd), true)
                            },
                        true);
                    }

                    break;
                // Reversed like Down, so the tip y equals the clamped offset and the position
                // counts from the top of the right edge.
                case PointerDirection.Right:
                    pd = GetDifference(this.PointerPosition, h, p, true);

                    if (cr > 0)
                    {
                        mf = new PathFigure(
                        new Point(w, h - pd),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - p, h - pd + p), true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new ArcSegment(new Point(p + cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new ArcSegment(new Point(w - p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - p, h - pd - p), true)
                            },
                        true);
                    }
                    else
                    {
                        mf = new PathFigure(
                        new Point(w, h - pd),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - p, h - pd + p), true),
                                new LineSegment(new Point(w - p, h - p), true),
                                new LineSegment(new Point(p, h - p), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new LineSegment(new Point(w - p, h - pd - p), true)
                            },
                        true);
                    }

                    break;
                // With no pointer, left, right and top are still inset by p, but the sides run to
                // y = h, so the body reaches the bottom of the canvas.
                case PointerDirection.None:
                    if (cr > 0)
                    {
                        mf = new PathFigure(
                        new Point(w - p, p + cr),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - p, h), true),
                                new LineSegment(new Point(p, h), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new ArcSegment(new Point(p + cr, p), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true),
                                new LineSegment(new Point(w - p - cr, p), true),
                                new ArcSegment(new Point(w - p, p + cr), new Size(cr, cr), 45.0, false, SweepDirection.Clockwise, true)
                            },
                        true);
                    }
                    else
                    {
                        mf = new PathFigure(
                        new Point(w - p, p + cr),
                        new List<PathSegment>
                            {
                                new LineSegment(new Point(w - p, h), true),
                                new LineSegment(new Point(p, h), true),
                                new LineSegment(new Point(p, p + cr), true),
                                new LineSegment(new Point(w - p - cr, p), true)
                            },
                        true);
                    }

                    break;
                default:
                    // Reached only for a PointerDirection value outside the four sides and None.
                    throw new InvalidOperationException();
            }

            return mf;
        }

        /// <summary>
        /// Uses the new value from the change arguments because the handler runs while the value is
        /// changing. The TextBlock is updated only if the template has been applied, and Redraw is
        /// called either way, so switching to or from Rectangle also changes the corner rounding.
        /// </summary>
        private void OnBorderShapeChanged(DependencyPropertyChangedEventArgs e)
        {
            var shape = (FlyoutBorderShape)e.NewValue;

            if (this.textblock != null)
            {
                if (shape == FlyoutBorderShape.WithHeader)
                {
                    this.textblock.Visibility = Visibility.Visible;
                    this.textblock.Height = this.HeaderHeight;
                }
                else
                {
                    this.textblock.Visibility = Visibility.Collapsed;
                }
            }

            this.Redraw();
        }

        /// <summary>
        /// Keeps the TextBlock's height in step with the header band that Redraw draws from the
        /// same value.
        /// </summary>
        private void OnHeaderHeightChanged(DependencyPropertyChangedEventArgs e)
        {
            if (this.textblock != null)
            {
                this.textblock.Height = (double)e.NewValue;
            }

            this.Redraw();
        }

        /// <summary>
        /// These three pointer handlers only redraw; the validate callbacks have already rejected
        /// out-of-range values.
        /// </summary>
        private void OnPointerDirectionChanged(DependencyPropertyChangedEventArgs e)
        {
            this.Redraw();
        }

        private void OnPointerPositionChanged(DependencyPropertyChangedEventArgs e)
        {
            this.Redraw();
        }

        private void OnPointerSizePropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            this.Redraw();
        }

        /// <summary>
        /// Rebuilds Path and, if the header is shown, HeaderPath from the canvas's laid-out size
        /// and the current properties.
        /// </summary>
        private void Redraw()
        {
            // Returns early before the template is applied or before layout. The negated
            // comparisons also treat a NaN size as not ready.
            if (this.canvas == null || !(this.canvas.ActualHeight > 0) || !(this.canvas.ActualWidth > 0))
            {
                return;
            }

            var width = this.canvas.ActualWidth;
            var height = this.canvas.ActualHeight;
            var pointerSize = this.PointerSize;
            // The Rectangle shape forces a radius of 0, which sends GetMainFigureRounded down its
            // straight-line branches. Other shapes use CornerRadius as set.
            var cornerRounding = this.BorderShape == FlyoutBorderShape.Rectangle ? 0 : this.CornerRadius;

            var mainFigure = this.GetMainFigureRounded(width, height, pointerSize, cornerRounding);
            this.path.Data = new PathGeometry(new[] { mainFigure });

            if (this.ShowHeader)
            {
                // Reuses height as the header's bottom edge: HeaderHeight 30 with PointerSize 10
                // gives 40, so the band covers y = 10 to 40.
                height = this.HeaderHeight + pointerSize;
                var headerFigure = this.GetHeaderFigure(width, height, pointerSize, cornerRounding);
                this.headerpath.Data = new PathGeometry(new[] { headerFigure });
                // Copies the control's own Visibility rather than forcing Visible, so a hidden
                // control keeps its header hidden.
                this.headerpath.Visibility = this.Visibility;
            }
            else
            {
                this.headerpath.Visibility = Visibility.Collapsed;
            }
        }
    }
}
