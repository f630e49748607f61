/*
 * Renders a circular colour wheel as a bitmap inside the templated image and overlays one
 * draggable ellipse selector per palette colour, each paired with a line from the wheel centre.
 * Palette and selected colour are dependency properties. Replacing the palette moves the change
 * handlers to the new palette and repaints, while changes inside the palette or to the selected
 * colour only reposition the selectors through DrawPointers. Until OnApplyTemplate supplies the
 * canvas, selectors and lines are queued in elementsForContainer. After that, each SizeChanged
 * runs Resize, which sizes the image, derives SectorWidth and calls Redraw, which paints the
 * bitmap and then DrawPointers. Dragging the first selector goes through
 * ChangePrimaryColorForPointer and dragging any other goes through
 * ChangeSecondaryColorsForPointer, and both write palette angles and colours back.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using WheelPaintMethod = Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities.WheelPaintMethod;
using Point = System.Windows.Point;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Collections.Specialized;
using Visibility = System.Windows.Visibility;
using System.Linq;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    using BitmapUtilities = Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities.BitmapUtilities;

    /// <summary>
    /// Represents a color wheel that allows users to select a color.
    /// </summary>
    /// <example>
    /// The following example shows how to create a ColorWheel instance.
    /// <code>
    /// ColorWheel wheel = new ColorWheel();
    /// </code>
    /// </example>
    public class ColorWheel : Control
    {
        /// <summary>
        /// The color wheel diameter dependency property.
        /// </summary>
        public static readonly DependencyProperty DiameterProperty = DependencyProperty.Register("Diameter", typeof(double), typeof(ColorWheel));

        /// <summary>
        /// Identifies the PaintMethod dependency property.
        /// </summary>
        public static readonly DependencyProperty PaintMethodProperty =
            DependencyProperty.Register("PaintMethod", typeof(WheelPaintMethod), typeof(ColorWheel), new PropertyMetadata(WheelPaintMethod.Saturation, OnPaintMethodChanged));

        /// <summary>
        /// Identifies the Color palette dependency property.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register("Palette", typeof(Palette), typeof(ColorWheel), new PropertyMetadata(null, OnPaletteChanged));

        /// <summary>
        /// Identifies the SelectedColor dependency property used for color selection.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Alrinor.Sprout.Media.Color), typeof(ColorWheel), new PropertyMetadata(OnColorChanged));

        /// <summary>
        /// Identifies the SelectedPaletteColor dependency property used for color selection.
        /// </summary>
        public static readonly DependencyProperty SelectedPaletteColorProperty =
            DependencyProperty.Register("SelectedPaletteColor", typeof(PaletteColor), typeof(ColorWheel));

        /// <summary>
        /// Identifies the SelectedSelectorDiameter dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedSelectorDiameterProperty =
            DependencyProperty.Register("SelectedSelectorDiameter", typeof(double), typeof(ColorWheel), new PropertyMetadata(OnSelectorPropertiesChanged));

        /// <summary>
        /// Identifies the SelectorBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectorBorderBrushProperty =
            DependencyProperty.Register("SelectorBorderBrush", typeof(System.Windows.Media.Brush), typeof(ColorWheel), new PropertyMetadata(OnSelectorPropertiesChanged));

        /// <summary>
        /// Identifies the SelectorDiameter dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectorDiameterProperty =
            DependencyProperty.Register("SelectorDiameter", typeof(double), typeof(ColorWheel), new PropertyMetadata(OnSelectorPropertiesChanged));

        /// <summary>
        /// Zero, so subtracting it in DrawPointers and passing it to every GetAngleFromPoint call
        /// leaves the angles unchanged.
        /// </summary>
        private const double AngleShift = 0;

        /// <summary>
        /// Lines sit at z-index 80, below resting selectors at 100. A hovered or dragged selector
        /// is raised to 200 so it draws above every other selector.
        /// </summary>
        private const int SelectorLineZorder = 80;

        private const int SelectorZorder = 100;

        private const int SelectorZorderSelected = 200;

        /// <summary>
        /// Holds selectors and lines that DrawPointers creates before the template supplies the
        /// canvas. OnApplyTemplate adds each queued element to the canvas. Later elements go
        /// straight to the canvas.
        /// </summary>
        private readonly List<FrameworkElement> elementsForContainer = new List<FrameworkElement>();

        private Ellipse boundary;

        private Canvas colorWheelContainer;

        private Image colorWheelPresenter;

        /// <summary>
        /// lines[i] and selectors[i] both belong to Palette.Colors[i]. DrawPointers rebuilds the
        /// two arrays together whenever the palette colour count changes.
        /// </summary>
        private Line[] lines;

        private Ellipse[] selectors;

        private Grid wheelRoot;

        static ColorWheel()
        {
            // Points the default style key at this type so the theme style that supplies the PART_
            // template elements is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorWheel), new FrameworkPropertyMetadata(typeof(ColorWheel)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorWheel"/> class.
        /// </summary>
        public ColorWheel()
        {
            // Palette is still null here, so OnColorChanged writes nothing into a palette for this
            // first colour.
            this.SelectedColor = Alrinor.Sprout.Media.Color.FromRgb(0, 0, 255);
            // this.Wheel reads Palette?.Wheel, so it is null when passed here. Assigning Palette
            // runs OnPaletteChanged, which subscribes to the new palette and calls Refresh, and
            // Redraw returns early because no template is applied yet.
            this.Palette = Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities.Palette.Create(this.Wheel, this.SelectedColor, ColorSchemaType.Monochromatic, 1, 0.8, 1.0);
            this.IsTabStop = true;
        }

        /// <summary>
        /// Gets or sets the color wheel diameter.
        /// </summary>
        /// <value>The diameter.</value>
        public double Diameter
        {
            get { return (double)this.GetValue(DiameterProperty); }
            // Written only by Resize, where it is set to the width of the boundary ellipse.
            private set { this.SetValue(DiameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets a paint method to be used for painting the wheel. Different color profile does this in different way. 
        /// </summary>
        /// <value>The paint method.</value>
        public WheelPaintMethod PaintMethod
        {
            get { return (WheelPaintMethod)this.GetValue(PaintMethodProperty); }

            set { this.SetValue(PaintMethodProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Alrinor.Sprout.Media.Color"/> color palette.
        /// </summary>
        /// <value>The color palette.</value>
        public Palette Palette
        {
            get
            {
                return (Palette)this.GetValue(PaletteProperty);
            }

            set
            {
                // A null value is ignored by this setter, so the previous palette stays in place.
                if (value != null)
                {
                    this.SetValue(PaletteProperty, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        /// <value>The color.</value>
        public Alrinor.Sprout.Media.Color SelectedColor
        {
            get { return (Alrinor.Sprout.Media.Color)this.GetValue(SelectedColorProperty); }

            set { this.SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected palette color.
        /// </summary>
        public PaletteColor SelectedPaletteColor
        {
            get { return (PaletteColor)this.GetValue(SelectedPaletteColorProperty); }

            set { this.SetValue(SelectedPaletteColorProperty, value); }
        }

        /// <summary>
        /// Selected indicator diameter.
        /// </summary>
        public double SelectedSelectorDiameter
        {
            get
            {
                return (double)this.GetValue(SelectedSelectorDiameterProperty);
            }

            set
            {
                this.SetValue(SelectedSelectorDiameterProperty, value);
            }
        }

        /// <summary>
        /// Indicator border color.
        /// </summary>
        public Brush SelectorBorderBrush
        {
            get
            {
                return (Brush)this.GetValue(SelectorBorderBrushProperty);
            }

            set
            {
                this.SetValue(SelectorBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Indicator diameter.
        /// </summary>
        public double SelectorDiameter
        {
            get
            {
                return (double)this.GetValue(SelectorDiameterProperty);
            }

            set
            {
                this.SetValue(SelectorDiameterProperty, value);
            }
        }

        /// <summary>
        /// Color wheel from Palette.
        /// </summary>
        /// <value>Color wheel.</value>
        public Alrinor.Sprout.Media.ColorWheel Wheel
        {
            // Null while Palette is null. Redraw and the double-click handler then fall back to a
            // new RYGBColorWheel.
            get { return Palette?.Wheel; }
        }

        private int Radius
        {
            get
            {
                // Before the template is applied there is no image, so pointer maths uses a radius
                // of 0.
                if (colorWheelPresenter == null)
                {
                    return 0;
                }

                // Half of the image Height set by Resize, truncated. For example, a Height of 201
                // gives 100.
                return (int)(colorWheelPresenter.Height / 2);
            }
        }

        /// <summary>
        /// Set only by Resize to one twentieth of the image radius, and 0 until the first resize.
        /// It sets the wheel bitmap's sector layout and the boundary inset.
        /// </summary>
        private double SectorWidth
        { get; set; }

        private double ValueRadius
        {
            get
            {
                // Outer radius available to selectors. For example, Radius 200 and SectorWidth 10
                // (an image 400 wide) with SelectorDiameter 12 give 200 - 30 + 6 = 176.
                return Radius - (SectorWidth * 3) + (SelectorDiameter / 2);
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The four named parts are cast to their expected types. The image is used at once to
            // hook double-click colour picking.
            colorWheelPresenter = (Image)this.GetTemplateChild("PART_image");
            colorWheelContainer = (Canvas)this.GetTemplateChild("PART_Container");
            wheelRoot = (Grid)this.GetTemplateChild("PART_Rootgrid");
            boundary = (Ellipse)this.GetTemplateChild("PART_boundary");
            colorWheelPresenter.MouseLeftButtonDown += OnWheelMouseLeftButtonDown;
            // Moves selectors and lines created before the template existed into the canvas so
            // they become visible.
            foreach (FrameworkElement element in elementsForContainer)
            {
                colorWheelContainer.Children.Add(element);
            }

            // Every size change recomputes the image size, SectorWidth and boundary, then
            // repaints. This is where SectorWidth first gets a non-zero value.
            this.SizeChanged += (s, e) => this.Resize();

            // Starts with the first palette colour selected. FirstOrDefault yields null when the
            // palette has no colours.
            this.SelectedPaletteColor = this.Palette.Colors.FirstOrDefault();

            this.Redraw();
        }

        /// <summary>
        /// Refresh.
        /// </summary>
        internal void Refresh()
        {
            // Repaints the whole wheel bitmap and then the selectors, as Redraw does.
            this.Redraw();
        }

        /// <summary>
        /// Subscribes to the events from palette.
        /// </summary>
        internal void SubscribeToPalette()
        {
            // Attaches handlers to the palette, to its colour collection and to every colour
            // already in it. ColorCollectionChanged keeps the per-colour handlers in step as
            // colours are added or removed later.
            this.Palette.PropertyChanged += this.OnPalettePropertyChanged;
            this.Palette.Colors.CollectionChanged += this.ColorCollectionChanged;
            foreach (PaletteColor color in this.Palette.Colors)
            {
                color.PropertyChanged += this.ColorPropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from palette.
        /// </summary>
        internal void UnsubscribeFromPalette()
        {
            // Detaches exactly the handlers that SubscribeToPalette attaches, using the same three
            // levels.
            this.Palette.PropertyChanged -= this.OnPalettePropertyChanged;
            this.Palette.Colors.CollectionChanged -= this.ColorCollectionChanged;
            foreach (PaletteColor color in this.Palette.Colors)
            {
                color.PropertyChanged -= this.ColorPropertyChanged;
            }
        }

        private static void OnColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var wheel = source as ColorWheel;

            // OldValue and NewValue are typed object, so == compares references here, not colour
            // values.
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            if (wheel.Palette != null)
            {
                // The selected colour drives the first palette colour, except when it is the
                // colour of a selected secondary palette colour, so the palette needs at least
                // one colour. Nothing is written while the palette is null.
                var newColor = (Alrinor.Sprout.Media.Color)e.NewValue;
                var selected = wheel.SelectedPaletteColor;
                // For example, after a mouse-down on the selector at index 2, SelectedPaletteColor
                // is Colors[2]. The drag writes Colors[2] before setting SelectedColor, so the
                // colours match and Colors[0] is left alone.
                if (selected == null || selected == wheel.Palette.Colors[0] || !selected.Color.Equals(newColor))
                {
                    wheel.Palette.Colors[0].Color = newColor;
                }
                // Runs whenever a palette exists, so selectors follow the new colour even when
                // Colors[0] was not written.
                wheel.DrawPointers();
            }
        }

        private static void OnPaintMethodChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var wheel = source as ColorWheel;

            if (e.OldValue != e.NewValue)
            {
                // The paint method decides how each wheel pixel is coloured and how far out each
                // selector sits, so both bitmap and pointers are redrawn.
                wheel.Refresh();
            }
        }

        private static void OnPaletteChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var wheel = source as ColorWheel;

            if (e.OldValue == e.NewValue)
            {
                return;
            }

            // Detaches from the previous palette and from each of its colours so that it no longer
            // triggers redraws of this control.
            if (e.OldValue is Palette oldPalette)
            {
                oldPalette.PropertyChanged -= wheel.OnPalettePropertyChanged;
                oldPalette.Colors.CollectionChanged -= wheel.ColorCollectionChanged;
                foreach (PaletteColor color in oldPalette.Colors)
                {
                    color.PropertyChanged -= wheel.ColorPropertyChanged;
                }
            }

            // At callback time wheel.Palette already returns the new value, so SubscribeToPalette
            // attaches to the new palette.
            wheel.SubscribeToPalette();
            // The new palette may carry a different Wheel, so the bitmap is repainted, not just
            // the pointers.
            wheel.Refresh();
        }

        private static void OnSelectorPropertiesChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var wheel = source as ColorWheel;

            // No selectors exist before the first DrawPointers. Selectors created later read these
            // properties when they are built.
            if (wheel?.selectors == null || !wheel.selectors.Any())
            {
                return;
            }

            foreach (Ellipse selector in wheel.selectors)
            {
                // Only a positive diameter and a non-null brush are applied. Otherwise each
                // selector keeps its current size or stroke.
                if (wheel.SelectorDiameter > 0d)
                {
                    selector.Width = wheel.SelectorDiameter;
                    selector.Height = wheel.SelectorDiameter;
                }

                var selectorBorderBrush = wheel.SelectorBorderBrush;
                if (selectorBorderBrush != null)
                {
                    selector.Stroke = selectorBorderBrush;
                }
            }
        }

        /// <summary>
        /// For a Gradient schema the primary selector is treated like secondary index 0. Otherwise
        /// the pointer's angle becomes the palette BaseAngle, and Colors[0] is recomputed from the
        /// pointer position and published as both SelectedColor and SelectedPaletteColor.
        /// </summary>
        private void ChangePrimaryColorForPointer(Point previousPoint, Point currentPoint)
        {
            var selectedPaletteColor = this.Palette.Colors[0];
            if (this.Palette.Schema == ColorSchemaType.Gradient)
            {
                this.ChangeSecondaryColorsForPointer(0, previousPoint, currentPoint);
            }
            else
            {
                this.Palette.BaseAngle = ColorUtilities.GetAngleFromPoint(currentPoint, this.Radius, AngleShift);
                var ahsb = this.Palette.Colors[0].AHSB;
                // The colour is rebuilt from the colour's AHSB together with the pointer position,
                // the wheel radius, ValueRadius and the paint method, so distance from the centre
                // matters as well as angle.
                selectedPaletteColor.DoubleColor = ColorUtilities.GetColorFromPoint(ahsb, currentPoint, this.Radius, this.ValueRadius, this.PaintMethod);

                this.SelectedColor = selectedPaletteColor.Color;
                this.SelectedPaletteColor = selectedPaletteColor;
            }

            this.DrawPointers();
        }

        /// <summary>
        /// Applies the schema's angle rule for the dragged colour at index i, then rebuilds that
        /// colour from the pointer position. Monochromatic sets BaseAngle to the pointer angle.
        /// Gradient replaces only the hue, taken from the wheel colour at that angle. The remaining
        /// schemas branch on PaletteColor.Index, not on i. Index 0 sets BaseAngle absolutely, while
        /// other indexes add the angle moved since the previous point, either to Angle (progressive
        /// schemas) or to BaseAngle. Schemas listed in neither inner group change no angle.
        /// </summary>
        private void ChangeSecondaryColorsForPointer(
            int i,
            Point previousPoint,
            Point currentPoint)
        {
            var selectedPaletteColor = this.Palette.Colors[i];
            switch (this.Palette.Schema)
            {
                case ColorSchemaType.Monochromatic:
                    this.Palette.BaseAngle = ColorUtilities.GetAngleFromPoint(currentPoint, this.Radius, AngleShift);
                    break;
                case ColorSchemaType.Gradient:
                    {
                        var angle = ColorUtilities.GetAngleFromPoint(currentPoint, this.Radius, AngleShift);
                        var currentAhsb = this.Palette.Colors[i].AHSB;
                        // Looks up the wheel colour at the pointer angle and keeps only its hue.
                        // Modify applies that hue to the colour's current AHSB.
                        var wheelColor = this.Wheel.GetColor(angle).ToAHSB();
                        selectedPaletteColor.AHSB = currentAhsb.Modify(wheelColor.H);
                    }

                    break;
                default:
                    if (selectedPaletteColor.Index == 0)
                    {
                        this.Palette.BaseAngle = ColorUtilities.GetAngleFromPoint(currentPoint, this.Radius, AngleShift);
                    }
                    else
                    {
                        switch (this.Palette.Schema)
                        {
                            case ColorSchemaType.ContrastingProgressive:
                            case ColorSchemaType.ShadesProgressive:
                            case ColorSchemaType.TintsProgressive:
                            case ColorSchemaType.WarmCoolProgressive:
                                // The change is relative. For example, a previous pointer angle of
                                // 30 and a current one of 45 add 15 to Palette.Angle.
                                this.Palette.Angle += ColorUtilities.GetAngleFromPoint(currentPoint, this.Radius, AngleShift) - ColorUtilities.GetAngleFromPoint(previousPoint, this.Radius, AngleShift);
                                break;
                            case ColorSchemaType.Neutral:
                            case ColorSchemaType.Complementary:
                            case ColorSchemaType.Analogous:
                            case ColorSchemaType.Triadic:
                                this.Palette.BaseAngle += ColorUtilities.GetAngleFromPoint(currentPoint, this.Radius, AngleShift) - ColorUtilities.GetAngleFromPoint(previousPoint, this.Radius, AngleShift);
                                break;
                        }
                    }

                    break;
            }

            // Read again after the switch so that the hue written in the Gradient case is
            // included.
            var ahsb = this.Palette.Colors[i].AHSB;

            selectedPaletteColor.DoubleColor = ColorUtilities.GetColorFromPoint(ahsb, currentPoint, this.Radius, this.ValueRadius, this.PaintMethod);

            // SelectedColor is set before SelectedPaletteColor, so OnColorChanged compares against
            // the colour selected at mouse-down. That is this same colour, which keeps Colors[0]
            // untouched.
            this.SelectedColor = selectedPaletteColor.Color;
            this.SelectedPaletteColor = selectedPaletteColor;
            this.DrawPointers();
        }

        /// <summary>
        /// Keeps the per-colour subscriptions matched to the collection's contents. DrawPointers
        /// then rebuilds the selector and line arrays if the count changed.
        /// </summary>
        private void ColorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    ((PaletteColor)item).PropertyChanged -= this.ColorPropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((PaletteColor)item).PropertyChanged += this.ColorPropertyChanged;
                }
            }

            this.DrawPointers();
        }

        private void ColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.DrawPointers();
        }

        /// <summary>
        /// For each palette colour, takes the polar angle from the wheel and a radial fraction from
        /// the paint method. It rebuilds the selector and line elements when the colour count
        /// differs from the selector count, then positions every selector and its line.
        /// </summary>
        private void DrawPointers()
        {
            int radius = Radius;

            if (this.Palette == null)
            {
                return;
            }

            double valueRad = ValueRadius;
            var angles = new double[this.Palette.Colors.Count];
            var radiuses = new double[this.Palette.Colors.Count];
            var colors = new DoubleColor[this.Palette.Colors.Count];
            for (var i = 0; i < angles.Length; i++)
            {
                var color = this.Palette.Colors[i];

                var radValue = 0d;
                // The fraction runs from 0 at the centre to 1 at the outer limit. Brightness uses
                // B, InverseLuminance uses L, Luminance uses 1 - L, and Saturation and any other
                // method use saturation. For example, Luminance with L = 0.25 puts the selector
                // 75% of the way out.
                switch (PaintMethod)
                {
                    case WheelPaintMethod.Brightness:
                        radValue = color.DoubleColor.ToAHSB().B;
                        var colorA = color.DoubleColor.ToAHSB();
                        colorA.S = 1d;
                        colors[i] = colorA.ToDoubleColor();
                        break;
                    case WheelPaintMethod.InverseLuminance:
                        radValue = color.DoubleColor.ToAHSL().L;
                        var colorAhsl = color.DoubleColor.ToAHSL();
                        colorAhsl.S = 1d;
                        colors[i] = colorAhsl.ToDoubleColor();
                        break;
                    case WheelPaintMethod.Luminance:
                        radValue = 1 - color.DoubleColor.ToAHSL().L;
                        var colorBhsl = color.DoubleColor.ToAHSL();
                        colorBhsl.S = 1d;
                        colors[i] = colorBhsl.ToDoubleColor();
                        break;
                    case WheelPaintMethod.Saturation:
                    default:
                        radValue = color.DoubleColor.Saturation;
                        var colorD = color.DoubleColor.ToAHSB();
                        colorD.B = 1d;
                        colors[i] = colorD.ToDoubleColor();
                        break;
                }

                // The angle comes from the palette's wheel, so a palette whose Wheel is null
                // cannot be positioned here.
                angles[i] = this.Wheel.GetAngle(color.DoubleColor);
                radiuses[i] = radValue;
            }

            // Old elements are removed from the canvas once it exists. Queued elements have
            // already been moved there by OnApplyTemplate, so canvas removal covers them.
            if (this.selectors == null ||
                this.selectors.Length != angles.Length)
            {
                if (this.selectors != null)
                {
                    if (colorWheelContainer != null)
                    {
                        foreach (Line line in this.lines)
                        {
                            colorWheelContainer.Children.Remove(line);
                        }

                        foreach (Ellipse element in this.selectors)
                        {
                            colorWheelContainer.Children.Remove(element);
                        }
                    }
                    else
                    {
                        foreach (Line line in this.lines)
                        {
                            this.elementsForContainer.Remove(line);
                        }

                        foreach (Ellipse element in this.selectors)
                        {
                            this.elementsForContainer.Remove(element);
                        }
                    }
                }

                this.selectors = new Ellipse[angles.Length];
                this.lines = new Line[angles.Length];
                for (var i = 0; i < this.selectors.Length; i++)
                {
                    // Tag holds the palette index, which the secondary handlers read to find which
                    // colour they drive.
                    this.selectors[i] = new Ellipse()
                    {
                        Opacity = 1,
                        IsHitTestVisible = true,
                        Width = this.SelectorDiameter,
                        Height = this.SelectorDiameter,
                        StrokeThickness = 1,
                        Stroke = this.SelectorBorderBrush,
                        Tag = i
                    };
                    this.selectors[i].SetValue(Panel.ZIndexProperty, SelectorZorder);
                    // The tooltip shows the colour's text form and is refreshed on each
                    // positioning pass below.
                    this.selectors[i].SetValue(ToolTipService.ToolTipProperty, Palette.Colors[i].Color.ToColor().ToString());

                    if (colorWheelContainer != null)
                    {
                        colorWheelContainer.Children.Add(this.selectors[i]);
                    }
                    else
                    {
                        this.elementsForContainer.Add(this.selectors[i]);
                    }

                    // Lines start transparent. ShowLines raises them to 0.3 opacity while a
                    // selector is hovered or dragged.
                    this.lines[i] = new Line()
                    {
                        Opacity = 0,
                        StrokeThickness = 2.0,
                        Stroke = Media.Utilities.ColorUtilities.ToBrush(System.Windows.Media.Colors.Black)
                    };

                    this.lines[i].SetValue(Panel.ZIndexProperty, SelectorLineZorder);
                    if (colorWheelContainer != null)
                    {
                        colorWheelContainer.Children.Add(this.lines[i]);
                    }
                    else
                    {
                        this.elementsForContainer.Add(this.lines[i]);
                    }

                    // Only index 0 drives the primary colour. Every other index gets the secondary
                    // drag rules and double-click index cycling.
                    if (i == 0)
                    {
                        SetMainPointEvents(this.selectors[i]);
                    }
                    else
                    {
                        SetSecondaryPointEvents(this.selectors[i]);
                    }
                }
            }

            for (var i = 0; i < this.selectors.Length; i++)
            {
                // Converts degrees to radians with 2π/360. For example, 90 degrees becomes π/2,
                // which gives cos 0 and sin 1 and places the selector straight above the centre.
                // The minus on the sine below flips it because screen y grows downward.
                var angleRad = (Sprout.Media.ColorWheel.Normalize(angles[i] - AngleShift)) * ((System.Math.PI * 2) / 360d);
                var radValue = radiuses[i];

                var radVector = this.selectors[i].Height / 2;
                // Distance from the centre is (valueRad - half the selector height) * fraction.
                // For example, valueRad 176, height 12 and fraction 0.5 give 170 * 0.5 = 85
                // pixels, and (radius, radius) is the wheel centre.
                var x = (System.Math.Cos(angleRad) * ((valueRad - radVector) * radValue)) + radius;
                var y = -System.Math.Sin(angleRad) * ((valueRad - radVector) * radValue) + radius;
                // Left and Top are offset by half the height so the ellipse is centred on (x, y).
                // A hovered selector is larger, so it shifts by its enlarged half-size.
                this.selectors[i].SetValue(Canvas.LeftProperty, x - radVector);
                this.selectors[i].SetValue(Canvas.TopProperty, y - radVector);

                this.selectors[i].Fill = this.Palette.Colors[i].Color.ToBrush();
                this.selectors[i].SetValue(ToolTipService.ToolTipProperty, this.Palette.Colors[i].Color.ToColor().ToString());

                // Each line runs from the wheel centre to its selector's centre.
                this.lines[i].X1 = radius;
                this.lines[i].Y1 = radius;
                this.lines[i].X2 = x;
                this.lines[i].Y2 = y;
            }
        }

        private void OnPalettePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new Wheel changes every pixel of the bitmap. Any other palette property only moves
            // the selectors.
            if (string.Equals(e.PropertyName, "Wheel"))
            {
                this.Refresh();
            }
            else
            {
                this.DrawPointers();
            }
        }

        /// <summary>
        /// Picks a colour on a double-click on the wheel image only; single clicks are ignored. The
        /// clicked pixel's colour becomes SelectedColor, and OnColorChanged then copies it into the
        /// first palette colour in the cases it allows. Outside Gradient schemas, the reported
        /// angle also becomes BaseAngle.
        /// </summary>
        private void OnWheelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (colorWheelPresenter == null)
            {
                return;
            }

            if (e.ClickCount != 2)
            {
                return;
            }

            var radius = (int)(colorWheelPresenter.ActualWidth / 2);
            var p = e.GetPosition(colorWheelPresenter);
            // Coordinates are made relative to the image centre. For example, ActualWidth 400 and
            // a click at (250, 150) give horizontal 50 and vertical -50.
            var verticalDecart = p.Y - radius;
            var horizontalDecart = p.X - radius;

            int pixelAddress;
            double angleOut;
            // The returned int is reinterpreted as an unsigned ARGB value. The same call paints
            // the bitmap in Redraw, so the picked colour matches the pixel shown.
            this.SelectedColor = Alrinor.Sprout.Media.Color.FromArgb((uint)ColorUtilities.GetColorFromPoint(radius, horizontalDecart, verticalDecart, 0, this.SectorWidth, this.Wheel ?? new RYGBColorWheel(), this.PaintMethod, out pixelAddress, out angleOut));
            if (this.Palette.Schema != ColorSchemaType.Gradient)
            {
                this.Palette.BaseAngle = angleOut;
            }
        }

        /// <summary>
        /// Does nothing until both template parts exist.
        /// </summary>
        private void Redraw()
        {
            if (wheelRoot == null || colorWheelPresenter == null)
            {
                return;
            }
            // The radius comes from the root grid's actual width, while the pointer maths uses the
            // image Height from Resize.
            var radius = (int)(wheelRoot.ActualWidth / 2);
            var colorWheel = this.Wheel ?? new RYGBColorWheel();
            var bitmap = BitmapUtilities.CreateBitmap(radius * 2, radius * 2, 300, 300);

            var bitmapData = new int[(radius * 2) * (radius * 2)];

            // Covers only pixels inside the circle. Each column x runs from -yBound up to yBound -
            // 1, with yBound = floor(sqrt(r² - x²)). For example, r = 100 and x = 60 give rows -80
            // to 79. Pixels outside stay 0 in bitmapData.
            for (double x = -radius; x < radius; x++)
            {
                var yBound = (int)System.Math.Sqrt((radius * radius) - (x * x));

                for (double y = -yBound; y < yBound; y++)
                {
                    int pixelAddress;
                    double angleOut;
                    var color = ColorUtilities.GetColorFromPoint(radius, x, y, 0, this.SectorWidth, colorWheel, this.PaintMethod, out pixelAddress, out angleOut);
                    // GetColorFromPoint returns the index into bitmapData through pixelAddress, so
                    // the loop never computes offsets itself.
                    bitmapData[pixelAddress] = color;
                }
            }

            // Copies the whole 2r-by-2r buffer in one call, using the stride BitmapUtilities
            // computes for that width.
            bitmap.WritePixels(new Int32Rect(0, 0, radius * 2, radius * 2), bitmapData, BitmapUtilities.GetBitmapStride(radius * 2), 0);

            if (bitmap.CanFreeze)
            {
                // A frozen bitmap is immutable, so WPF can render it without tracking later
                // changes.
                bitmap.Freeze();
            }

            colorWheelPresenter.Source = bitmap;
            // Selectors are repositioned after the wheel so they match the radius just used.
            this.DrawPointers();
        }

        private void Resize()
        {
            if (colorWheelPresenter == null || boundary == null)
            {
                return;
            }

            //set the image to the minimum of wheel area height or width, so the colorwheel dos not go outside its parent bounds
            colorWheelPresenter.Width = System.Math.Max(0, System.Math.Min(wheelRoot.ActualHeight, wheelRoot.ActualWidth));
            // The image stays square so that Radius, taken from its Height, matches the painted
            // circle.
            colorWheelPresenter.Height = colorWheelPresenter.Width;
            // randomly selected to make it look okay
            SectorWidth = colorWheelPresenter.Width / 2 / 20;

            // For example, an image 400 wide gives SectorWidth 10, so the boundary sits at (29,
            // 29) with a width of 400 + 3 - 60 = 343. Diameter becomes 343.
            var colorsPosition = SectorWidth * 3 - 1;
            // place the boundary
            boundary.SetValue(Canvas.LeftProperty, colorsPosition);
            boundary.SetValue(Canvas.TopProperty, colorsPosition);

            var width = colorWheelPresenter.Width + 3 - SectorWidth * 6;
            // set the boundary size
            boundary.Height = width;
            boundary.Width = width;
            this.Diameter = width;
            // Repaints at the new size, which also repositions the selectors.
            this.Redraw();
        }

        /// <summary>
        /// Each selector gets its own drag flag and previous point through these captured locals.
        /// Hover enlarges the selector to SelectedSelectorDiameter and raises it. Leaving restores
        /// it only when no drag is active. Release always restores it.
        /// </summary>
        private void SetMainPointEvents(FrameworkElement e)
        {
            var drag = false;
            Point prev = new Point();

            e.MouseEnter += delegate (object s, MouseEventArgs ev)
            {
                this.ShowLines(true);
                (s as System.Windows.UIElement).SetValue(Panel.ZIndexProperty, SelectorZorderSelected);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.HeightProperty, SelectedSelectorDiameter);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.WidthProperty, SelectedSelectorDiameter);
            };

            e.MouseLeave += delegate (object s, MouseEventArgs ev)
            {
                if (!drag)
                {
                    this.ShowLines(false);
                    (s as System.Windows.UIElement).SetValue(Panel.ZIndexProperty, SelectorZorder);
                    (s as System.Windows.UIElement).SetValue(FrameworkElement.HeightProperty, SelectorDiameter);
                    (s as System.Windows.UIElement).SetValue(FrameworkElement.WidthProperty, SelectorDiameter);
                }
            };
            e.MouseLeftButtonDown += delegate (object s, MouseButtonEventArgs ev)
            {
                drag = true;
                // Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving at this
                // ellipse even after the pointer leaves it during a drag.
                e.CaptureMouse();
                e.Cursor = Cursors.Hand;
                if (this.colorWheelPresenter != null)
                {
                    // prev keeps this mouse-down position for the whole drag, because the primary
                    // MouseMove never updates it.
                    prev = ev.GetPosition(this.colorWheelPresenter);
                }

                this.ShowLines(true);
                // SelectedPaletteColor is set first, so OnColorChanged sees Colors[0] selected and
                // writes the same colour back into it.
                this.SelectedPaletteColor = this.Palette.Colors[0];
                this.SelectedColor = this.SelectedPaletteColor.Color;
            };
            e.MouseLeftButtonUp += delegate (object s, MouseButtonEventArgs ev)
            {
                drag = false;
                e.ReleaseMouseCapture();
                e.Cursor = Cursors.Arrow;
                this.ShowLines(false);
                (s as System.Windows.UIElement).SetValue(Panel.ZIndexProperty, SelectorZorder);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.HeightProperty, SelectorDiameter);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.WidthProperty, SelectorDiameter);
            };
            e.MouseMove += delegate (object s, MouseEventArgs ev)
            {
                if (!drag)
                {
                    return;
                }

                var pos = ev.GetPosition(this.colorWheelPresenter);
                this.ChangePrimaryColorForPointer(prev, pos);
            };
        }

        /// <summary>
        /// Same hover and drag behaviour as the primary selector, plus a double-click that cycles
        /// the colour's Index.
        /// </summary>
        private void SetSecondaryPointEvents(FrameworkElement e)
        {
            var drag = false;
            Point prev = new Point();

            e.MouseEnter += delegate (object s, MouseEventArgs ev)
            {
                this.ShowLines(true);
                (s as System.Windows.UIElement).SetValue(Panel.ZIndexProperty, SelectorZorderSelected);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.HeightProperty, SelectedSelectorDiameter);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.WidthProperty, SelectedSelectorDiameter);
            };
            e.MouseLeave += delegate (object s, MouseEventArgs ev)
            {
                if (!drag)
                {
                    this.ShowLines(false);
                    (s as System.Windows.UIElement).SetValue(Panel.ZIndexProperty, SelectorZorder);
                    (s as System.Windows.UIElement).SetValue(FrameworkElement.HeightProperty, SelectorDiameter);
                    (s as System.Windows.UIElement).SetValue(FrameworkElement.WidthProperty, SelectorDiameter);
                }
            };
            e.MouseLeftButtonDown += delegate (object s, MouseButtonEventArgs ev)
            {
                if (ev.ClickCount == 2)
                {
                    // Cycles Index modulo MaxVectorIndex. For example, MaxVectorIndex 3 and Index
                    // 2 give 3, then 0. No drag starts on this click, though the first click of
                    // the pair has already started one.
                    var index = (int)((FrameworkElement)s).Tag;

                    if (this.Palette.MaxVectorIndex > 0)
                    {
                        this.Palette.Colors[index].Index++;
                        this.Palette.Colors[index].Index %= this.Palette.MaxVectorIndex;
                    }

                    return;
                }

                drag = true;
                e.CaptureMouse();
                // drag is already true and the mouse captured here. MouseMove checks the image
                // again before acting.
                if (this.colorWheelPresenter == null)
                {
                    return;
                }

                e.Cursor = Cursors.Hand;
                prev = ev.GetPosition(this.colorWheelPresenter);
                this.ShowLines(true);
                if (s is FrameworkElement element)
                {
                    // The palette colour is selected before SelectedColor is set, so
                    // OnColorChanged does not overwrite Colors[0] with this secondary colour.
                    this.SelectedPaletteColor = this.Palette.Colors[(int)element.Tag];
                    this.SelectedColor = this.Palette.Colors[(int)element.Tag].Color;
                }

                this.DrawPointers();
            };

            e.MouseLeftButtonUp += delegate (object s, MouseButtonEventArgs ev)
            {
                drag = false;
                e.ReleaseMouseCapture();
                e.Cursor = Cursors.Arrow;
                this.ShowLines(false);
                (s as System.Windows.UIElement).SetValue(Panel.ZIndexProperty, SelectorZorder);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.HeightProperty, SelectorDiameter);
                (s as System.Windows.UIElement).SetValue(FrameworkElement.WidthProperty, SelectorDiameter);
            };
            e.MouseMove += delegate (object s, MouseEventArgs ev)
            {
                if (this.colorWheelPresenter == null)
                {
                    return;
                }

                if (!drag)
                {
                    return;
                }

                var pos = ev.GetPosition(this.colorWheelPresenter);
                if (s is FrameworkElement element)
                {
                    this.ChangeSecondaryColorsForPointer((int)element.Tag, prev, pos);
                }

                // prev advances after each move so the relative angle schemas add only the angle
                // moved since the previous event.
                prev = pos;
            };
        }

        /// <summary>
        /// Changes every line at once. It is called only from selector handlers, which exist only
        /// after DrawPointers has created the lines.
        /// </summary>
        private void ShowLines(bool show)
        {
            foreach (Line line in this.lines)
            {
                line.Opacity = show ? 0.3 : 0;
            }
        }
    }
}
