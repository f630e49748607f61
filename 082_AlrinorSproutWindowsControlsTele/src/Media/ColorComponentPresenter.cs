/*
 * Shows one channel of a palette color (alpha, red, green, blue, hue, saturation, brightness or
 * luminance) in three ways: a filled bar, a numeric text box and a gradient image covering that
 * channel's range. Property changes and size changes call Draw. Draw reads PaletteColor, sets the
 * bar width and the text, then builds a new frozen bitmap for the gradient. Text edits go the
 * other way: key presses and the mouse wheel step the integer text, and TextChanged checks the
 * text and writes it back into PaletteColor. Draw does nothing until OnApplyTemplate has found the
 * template parts.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    using BitmapUtilities = Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities.BitmapUtilities;

    /// <summary>
    /// Disposing only drops the bitmap reference. After that, property changes stop redrawing until
    /// a size change or a new template calls Draw directly.
    /// </summary>
    public class ColorComponentPresenter : Control, IDisposable
    {
        /// <summary>
        /// Fill for the bar that shows the current channel amount behind the text. It is applied on
        /// every Draw.
        /// </summary>
        public static readonly DependencyProperty AmountBrushProperty =
            DependencyProperty.Register("AmountBrush", typeof(Brush), typeof(ColorComponentPresenter), new PropertyMetadata(OnChanged));

        public static readonly DependencyProperty ColorComponentTypeProperty =
            DependencyProperty.Register("ColorComponentType", typeof(ColorComponentType), typeof(ColorComponentPresenter), new PropertyMetadata(OnChanged));

        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ColorComponentPresenter), new PropertyMetadata(OnChanged));

        public static readonly DependencyProperty ColorWheelProperty =
            DependencyProperty.Register("ColorWheel", typeof(ColorWheel), typeof(ColorComponentPresenter), new PropertyMetadata(OnChanged));

        /// <summary>
        /// Source of every value that Draw shows and TextChanged edits. While it is null, Draw
        /// returns before touching any part.
        /// </summary>
        public static readonly DependencyProperty PaletteColorProperty =
            DependencyProperty.Register("PaletteColor", typeof(PaletteColor), typeof(ColorComponentPresenter), new PropertyMetadata(OnChanged));

        private Rectangle amount;
        private Border border;
        private Image gradientImage;
        private TextBlock textBlock;
        private TextBox textBox;

        static ColorComponentPresenter()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorComponentPresenter), new FrameworkPropertyMetadata(typeof(ColorComponentPresenter)));
        }

        public ColorComponentPresenter()
        {
            // The gradient bitmap is sized to the border in whole pixels, so any resize must
            // rebuild it.
            SizeChanged += (s, e) => Draw();
        }

        public Brush AmountBrush
        {
            get => (Brush)GetValue(AmountBrushProperty);
            set => SetValue(AmountBrushProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public ColorComponentType ColorComponentType
        {
            get => (ColorComponentType)GetValue(ColorComponentTypeProperty);
            set => SetValue(ColorComponentTypeProperty, value);
        }

        public ColorWheel ColorWheel
        {
            get => (ColorWheel)GetValue(ColorWheelProperty);
            set => SetValue(ColorWheelProperty, value);
        }

        public PaletteColor PaletteColor
        {
            get => (PaletteColor)GetValue(PaletteColorProperty);
            set => SetValue(PaletteColorProperty, value);
        }

        /// <summary>
        /// Set by each successful Draw. OnChanged also uses it as the sign that a first draw has
        /// already happened.
        /// </summary>
        internal WriteableBitmap Bitmap { get; private set; }

        public void Dispose()
        {
            Bitmap = null;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Detaches handlers from the previous template's text box so a reapplied template
            // doesn't raise edits twice.
            if (this.textBox != null)
            {
                this.textBox.TextChanged -= TextChanged;
                this.textBox.KeyDown -= TextBoxKeyDown;
                this.textBox.MouseWheel -= TextBoxMouseWheel;
            }

            this.amount = (Rectangle)GetTemplateChild("PART_amount");
            this.border = (Border)GetTemplateChild("PART_Border");
            this.gradientImage = (Image)GetTemplateChild("PART_GradientImage");
            this.textBox = (TextBox)GetTemplateChild("PART_textBox");
            this.textBlock = (TextBlock)GetTemplateChild("PART_textBlock");

            if (this.textBox != null)
            {
                this.textBox.TextChanged += TextChanged;
                this.textBox.KeyDown += TextBoxKeyDown;
                this.textBox.MouseWheel += TextBoxMouseWheel;
            }

            // This first draw creates Bitmap, and OnChanged needs Bitmap before it will redraw on
            // later property changes.
            this.Draw();
        }

        /// <summary>
        /// Maps x from the range x1..x2 onto the range starting at q00. Every caller passes q00 =
        /// 0, so the result is (x - x1) / (x2 - x1) * q01. For example, alpha 128 on a 100-wide
        /// text block gives 128 / 255 * 100 ≈ 50.2.
        /// </summary>
        private static double Lerp(double x, double q00, double q01, double x1, double x2)
        {
            return (x - x1)/(x2 - x1)*(q01 - q00) - q00;
        }

        private static void OnChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // The values are compared as objects, so this early exit happens only when both are
            // the same reference.
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var colorComponentPresenter = source as ColorComponentPresenter;
            // Changes that arrive before the first successful Draw are skipped. The later template
            // or size-driven Draw picks up the current values anyway.
            if (colorComponentPresenter?.Bitmap != null)
            {
                colorComponentPresenter.Draw();
            }
        }

        private void Draw()
        {
            // Parts can be missing before the template is applied or when a custom template leaves
            // them out.
            if (this.amount == null ||
                this.gradientImage == null ||
                this.textBlock == null ||
                this.textBox == null)
            {
                return;
            }

            // The casts truncate the size, so a border under one pixel wide or tall counts as zero
            // and no bitmap is built.
            var width = (int)this.border.ActualWidth;
            var height = (int)this.border.ActualHeight;
            if (width == 0 || height == 0)
            {
                return;
            }

            if (this.PaletteColor == null)
            {
                return;
            }

            var color = this.PaletteColor.Color;
            var doubleColor = this.PaletteColor.DoubleColor;
            var ahsb = this.PaletteColor.AHSB;
            // Luminance is not stored on PaletteColor, so it is derived here from the double
            // color.
            var hsl = doubleColor.ToAHSL();
            // The bar is laid over the text block and scaled to that block's width, not to the
            // gradient's width.
            this.amount.Height = this.textBlock.ActualHeight;
            this.amount.Fill = this.AmountBrush;
            // Sets the bar width and the text box value. Each channel is scaled by its own
            // maximum: 255 for alpha and the RGB channels, 360 for hue, and 100 for saturation,
            // brightness and luminance.
            switch (this.ColorComponentType)
            {
                case ColorComponentType.Alpha:
                    // Writing textBox.Text here raises TextChanged, which parses the text and
                    // compares it with PaletteColor before writing anything back.
                    this.amount.Width = Lerp(ahsb.Alpha, 0, this.textBlock.ActualWidth, 0, 255);
                    this.textBox.Text = ahsb.Alpha.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Red:
                    this.amount.Width = Lerp(color.R, 0, this.textBlock.ActualWidth, 0, 255);
                    this.textBox.Text = color.R.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Green:
                    this.amount.Width = Lerp(color.G, 0, this.textBlock.ActualWidth, 0, 255);
                    this.textBox.Text = color.G.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Blue:
                    this.amount.Width = Lerp(color.B, 0, this.textBlock.ActualWidth, 0, 255);
                    this.textBox.Text = color.B.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Hue:
                    // Hue is rounded for display so the integer parsing in the key and wheel
                    // handlers can step it.
                    this.amount.Width = Lerp(ahsb.Hue, 0, this.textBlock.ActualWidth, 0, 360);
                    this.textBox.Text = System.Math.Round(ahsb.Hue).ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Saturation:
                    this.amount.Width = Lerp(ahsb.Saturation, 0, this.textBlock.ActualWidth, 0, 100);
                    this.textBox.Text = ahsb.Saturation.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Brightness:
                    this.amount.Width = Lerp(ahsb.Brightness, 0, this.textBlock.ActualWidth, 0, 100);
                    this.textBox.Text = ahsb.Brightness.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Luminance:
                    // The bar and text use hsl.L here, before the gradient loop below overwrites
                    // hsl.L for each column. Moving this after the loop would show the last
                    // column's value instead.
                    this.amount.Width = Lerp(hsl.L * 100, 0, this.textBlock.ActualWidth, 0, 100);
                    this.textBox.Text = System.Math.Round(hsl.L * 100).ToString(CultureInfo.InvariantCulture);
                    break;
            }

            // One 32-bit ARGB value per pixel, row-major, matching the stride passed to
            // WritePixels.
            var data = new int[width * height];
            // Index of the last pixel. Subtracting from it stores the pixels in reverse order.
            var srand = data.Length - 1;
            this.Bitmap = BitmapUtilities.CreateBitmap(width, height, 300, 300);
            for (var x = 0; x < width; x++)
            {
                for (var y = 0; y < height; y++)
                {
                    // Reversed indexing mirrors both axes: pixel (x, y) lands at column width-1-x
                    // and row height-1-y. Combined with the 1 - x / width ramps below, the channel
                    // value rises from left to right across the image.
                    var index = srand - (y * width + x);
                    switch (this.ColorComponentType)
                    {
                        case ColorComponentType.Alpha:
                            // For example, with width 200 the value at x = 0 is 255 and lands in
                            // the rightmost column, and at x = 199 it is round(255 / 200) = 1 in
                            // the leftmost column.
                            var a = (byte)System.Math.Round((1 - (double)x / width) * 255);
                            data[index] = doubleColor.Modify(a: a)
                                                     .ToArgb();
                            break;
                        case ColorComponentType.Red:
                            var r = (byte)System.Math.Round((1 - (double)x / width) * 255);
                            data[index] = doubleColor.Modify(r: r)
                                                     .ToArgb();
                            break;
                        case ColorComponentType.Green:
                            var g = (byte)System.Math.Round((1 - (double)x / width) * 255);
                            data[index] = doubleColor.Modify(g: g)
                                                     .ToArgb();
                            break;
                        case ColorComponentType.Blue:
                            var b = (byte)System.Math.Round((1 - (double)x / width) * 255);
                            data[index] = doubleColor.Modify(b: b)
                                                     .ToArgb();
                            break;
                        case ColorComponentType.Hue:
                            // Hue is x * 360 / width, saturation is full, and lightness is 1 - y /
                            // height. After the vertical mirroring, lightness is highest on the
                            // bottom row, so this is the only two-dimensional gradient.
                            var hueColor = new AHSL(1, x / ((double)width / 360), 1, 1 - (double)y / height);
                            data[index] = hueColor.ToDoubleColor().ToArgb();
                            break;
                        case ColorComponentType.Saturation:
                            // Saturation and brightness vary from 0 to 1 across the width while
                            // the other AHSB components keep their current values.
                            var saturation = 1 - (double)x / width;
                            data[index] = ahsb.Modify(saturation: saturation)
                                              .ToDoubleColor()
                                              .ToArgb();
                            break;
                        case ColorComponentType.Brightness:
                            var brightness = 1 - (double)x / width;
                            data[index] = ahsb.Modify(brightness: brightness)
                                              .ToDoubleColor()
                                              .ToArgb();
                            break;
                        case ColorComponentType.Luminance:
                            // hsl.L is changed in place for every pixel. Its displayed value was
                            // already taken above.
                            hsl.L = 1 - (double)x / width;
                            data[index] = hsl.ToDoubleColor().ToArgb();
                            break;
                    }
                }
            }

            // The whole pixel array is written in one call at offset 0, covering the entire
            // bitmap.
            this.Bitmap.WritePixels(new Int32Rect(0, 0, width, height), data, BitmapUtilities.GetBitmapStride(width), 0);
            this.gradientImage.Height = height;
            this.gradientImage.Width = width;
            // Freezing makes the bitmap read-only. Each Draw creates a new bitmap rather than
            // reusing a frozen one.
            if (this.Bitmap.CanFreeze)
            {
                this.Bitmap.Freeze();
            }

            this.gradientImage.Source = this.Bitmap;
        }

        /// <summary>
        /// Only the numeric keypad plus and minus keys step the value. Setting Text then goes
        /// through TextChanged, which checks the new value and applies it.
        /// </summary>
        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Add:
                    if (int.TryParse(this.textBox.Text, out var value))
                    {
                        value++;
                        this.textBox.Text = value.ToString(CultureInfo.InvariantCulture);
                    }

                    break;
                case Key.Subtract:
                    if (int.TryParse(this.textBox.Text, out value))
                    {
                        value--;
                        this.textBox.Text = value.ToString(CultureInfo.InvariantCulture);
                    }

                    break;
            }
        }

        /// <summary>
        /// Any non-positive delta steps down. Text that does not parse as an integer, such as a
        /// fractional saturation, is left unchanged.
        /// </summary>
        private void TextBoxMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                if (int.TryParse(this.textBox.Text, out var value))
                {
                    value++;
                    this.textBox.Text = value.ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                if (int.TryParse(this.textBox.Text, out var value))
                {
                    value--;
                    this.textBox.Text = value.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Checks the edited text for the current channel and writes it into PaletteColor. Invalid
        /// or out-of-range text is replaced with the current value. The luminance channel has no
        /// case, so its edits are not applied.
        /// </summary>
        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            switch (this.ColorComponentType)
            {
                case ColorComponentType.Alpha:
                    // Alpha, saturation and brightness accept whole numbers 0–255, because
                    // byte.TryParse rejects anything else.
                    if (byte.TryParse(this.textBox.Text, out var a))
                    {
                        if (this.PaletteColor.Alpha == a)
                        {
                            return;
                        }

                        this.PaletteColor.Alpha = a;
                        break;
                    }

                    // Restoring the text raises TextChanged again, which then finds the value
                    // equal to PaletteColor.Alpha and returns.
                    this.textBox.Text = this.PaletteColor.Alpha.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Red:
                    // Red, green and blue accept any number in [0, 256) that differs from the
                    // current value at one decimal place. For example, "300" fails the range check
                    // and the text is reset.
                    if (double.TryParse(this.textBox.Text, out var r) == false ||
                        r < 0 ||
                        r >= 256 ||
                        MathPrecision.AlmostEqualInDecimalPlaces(this.PaletteColor.R, r, 1))
                    {
                        // The reset value comes from the Color property, not from PaletteColor.
                        this.textBox.Text = this.Color.R.ToString(CultureInfo.InvariantCulture);
                        break;
                    }

                    this.PaletteColor.R = r;
                    break;
                case ColorComponentType.Green:
                    if (double.TryParse(this.textBox.Text, out var g) == false ||
                        g < 0 ||
                        g >= 256 ||
                        MathPrecision.AlmostEqualInDecimalPlaces(this.PaletteColor.G, g, 1))
                    {
                        this.textBox.Text = this.Color.G.ToString(CultureInfo.InvariantCulture);
                        break;
                    }

                    this.PaletteColor.G = g;
                    break;
                case ColorComponentType.Blue:
                    if (double.TryParse(this.textBox.Text, out var b) == false ||
                        b < 0 ||
                        b >= 256 ||
                        MathPrecision.AlmostEqualInDecimalPlaces(this.PaletteColor.B, b, 1))
                    {
                        this.textBox.Text = this.Color.B.ToString(CultureInfo.InvariantCulture);
                        break;
                    }

                    this.PaletteColor.B = b;
                    break;
                case ColorComponentType.Hue:
                    // Hue accepts values in [0, 361). Rejected text is replaced by the rounded
                    // current hue, matching the format Draw uses.
                    if (double.TryParse(this.textBox.Text, out var h) == false ||
                        h < 0 ||
                        h >= 361 ||
                        MathPrecision.AlmostEqualInDecimalPlaces(this.PaletteColor.Hue, h, 1))
                    {
                        this.textBox.Text = System.Math.Round(this.PaletteColor.Hue).ToString(CultureInfo.InvariantCulture);
                        break;
                    }

                    this.PaletteColor.Hue = h;
                    break;
                case ColorComponentType.Saturation:
                    // Saturation and brightness use the same byte parsing as alpha, so whole
                    // numbers up to 255 are written through without a narrower limit.
                    if (byte.TryParse(this.textBox.Text, out var s))
                    {
                        if (this.PaletteColor.Saturation == s)
                        {
                            return;
                        }

                        this.PaletteColor.Saturation = s;
                        break;
                    }

                    this.textBox.Text = this.PaletteColor.Saturation.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColorComponentType.Brightness:
                    if (byte.TryParse(this.textBox.Text, out var v))
                    {
                        if (this.PaletteColor.Brightness == v)
                        {
                            return;
                        }

                        this.PaletteColor.Brightness = v;
                        break;
                    }

                    this.textBox.Text = this.PaletteColor.Brightness.ToString(CultureInfo.InvariantCulture);
                    break;
            }
        }
    }
}
