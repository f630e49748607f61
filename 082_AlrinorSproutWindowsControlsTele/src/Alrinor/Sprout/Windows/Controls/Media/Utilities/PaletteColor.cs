/*
 * An observable palette entry holding one color as a DoubleColor and exposing it for binding as
 * RGB channels, alpha, HSB components, a Color and a text Name. Every color write ends in the
 * color field and first copies the old value to previous. The notify helpers then raise
 * DoubleColor, Color and Name every time, and raise a component property only when it differs
 * between previous and color. Index and Tag are independent notifying properties.
 */
namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;

    using System;
    using System.Globalization;

    public class PaletteColor : PropertyChangedBase
    {
        private int index;

        private string name;

        private object tag;

        /// <summary>
        /// Both fields start as black, so the first change is diffed against black.
        /// </summary>
        private DoubleColor color = ColorExtensions.ToDoubleColor(Color.Black);

        private DoubleColor previous = ColorExtensions.ToDoubleColor(Color.Black);

        /// <summary>
        /// The getter rounds, but the setter compares the unrounded value: with A at 127.6 the
        /// getter shows 128, and setting 128 still counts as a change and writes.
        /// </summary>
        public double A
        {
            get
            {
                return Math.Round(DoubleColor.A);
            }

            set
            {
                if (value == DoubleColor.A)
                {
                    return;
                }

                // The DoubleColor setter already raises A and the whole-color properties when
                // alpha changes, so listeners can receive these notifications twice.
                DoubleColor = color.Modify(a: value);
                this.NotifyOfPropertyChange(nameof(A));
                this.NotifyOfPropertyChangeColor();
            }
        }

        /// <summary>
        /// Not stored; the getter converts the current color and the setter routes through
        /// DoubleColor, which raises all notifications.
        /// </summary>
        public AHSB AHSB
        {
            get
            {
                return DoubleColor.ToAHSB();
            }

            set
            {
                DoubleColor = value.ToDoubleColor();
            }
        }

        public byte Alpha
        {
            get
            {
                return color.ToAHSB().Alpha;
            }

            set
            {
                if (value == color.ToAHSB().Alpha)
                {
                    return;
                }

                // The current AHSB is read, one component changed and the whole value written
                // back, so hue, saturation and brightness keep their values.
                var local = this.AHSB;
                local.Alpha = value;
                this.AHSB = local;
                this.NotifyOfPropertyChangeColor();
                this.NotifyOfPropertyChangeColorComponents();
            }
        }

        public double B
        {
            get
            {
                return DoubleColor.B;
            }

            set
            {
                if (value == DoubleColor.B)
                {
                    return;
                }

                DoubleColor = color.Modify(b: value);
                this.NotifyOfPropertyChange(nameof(B));
                this.NotifyOfPropertyChangeColor();
            }
        }

        public byte Brightness
        {
            get
            {
                return color.ToAHSB().Brightness;
            }

            set
            {
                if (value == color.ToAHSB().Brightness)
                {
                    return;
                }

                var local = this.AHSB;
                local.Brightness = value;
                this.AHSB = local;
                this.NotifyOfPropertyChangeColor();
                this.NotifyOfPropertyChangeColorComponents();
            }
        }

        public Color Color
        {
            get
            {
                return DoubleColor.ToColor();
            }

            set
            {
                DoubleColor = value.ToDoubleColor();
            }
        }

        /// <summary>
        /// Central setter for most color writes; an equal value returns early without updating
        /// previous or raising anything.
        /// </summary>
        public DoubleColor DoubleColor
        {
            get
            {
                return this.color;
            }

            set
            {
                if (this.color == value)
                {
                    return;
                }

                // previous must be saved before color is overwritten, because the component
                // helpers diff these two fields.
                this.previous = this.color;
                this.color = value;

                this.NotifyOfPropertyChangeColor();
                this.NotifyOfPropertyChangeColorComponents();
            }
        }

        public double G
        {
            get
            {
                return DoubleColor.G;
            }

            set
            {
                if (value == DoubleColor.G)
                {
                    return;
                }

                DoubleColor = color.Modify(g: value);
                this.NotifyOfPropertyChange(nameof(G));
                this.NotifyOfPropertyChangeColor();
            }
        }

        /// <summary>
        /// As with A, the getter rounds while the setter compares against the unrounded hue.
        /// </summary>
        public double Hue
        {
            get
            {
                return Math.Round(this.color.Hue);
            }

            set
            {
                if (value == this.color.Hue)
                {
                    return;
                }

                var local = DoubleColor.ToAHSB();
                local.H = value;
                this.AHSB = local;
                this.NotifyOfPropertyChangeColor();
                this.NotifyOfPropertyChangeColorComponents();
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                this.index = value;
                this.NotifyOfPropertyChange(nameof(Index));
            }
        }

        /// <summary>
        /// The getter is derived from the current color each time. The setter parses with the WPF
        /// ColorConverter, so forms such as "#FF00FF00" or a known color name are accepted and an
        /// unparsable string throws. It has no equality check, so repeating the same value still
        /// raises notifications.
        /// </summary>
        public string Name
        {
            get
            {
                return ColorUtilities.ToColor(this.Color).ToString(CultureInfo.InvariantCulture);
            }

            set
            {
                name = value;
                var converted = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value);
                // Writes the field directly, skipping DoubleColor, so previous is recorded here for
                // the component diff.
                this.previous = this.color;
                this.color = Color.FromArgb(converted.A, converted.R, converted.G, converted.B).ToDoubleColor();
                this.NotifyOfPropertyChangeColor();
                this.NotifyOfPropertyChangeColorComponents();
            }
        }

        public double R
        {
            get
            {
                return DoubleColor.R;
            }

            set
            {
                if (value == DoubleColor.R)
                {
                    return;
                }

                DoubleColor = color.Modify(r: value);
                this.NotifyOfPropertyChange(nameof(R));
                this.NotifyOfPropertyChangeColor();
            }
        }

        public byte Saturation
        {
            get
            {
                return color.ToAHSB().Saturation;
            }

            set
            {
                if (value == color.ToAHSB().Saturation)
                {
                    return;
                }

                var local = this.AHSB;
                local.Saturation = value;
                this.AHSB = local;
                this.NotifyOfPropertyChangeColor();
                this.NotifyOfPropertyChangeColorComponents();
            }
        }

        public object Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
                this.NotifyOfPropertyChange(nameof(Tag));
            }
        }

        /// <summary>
        /// Whole-color properties are raised on every change, with no diff.
        /// </summary>
        private void NotifyOfPropertyChangeColor()
        {
            NotifyOfPropertyChange(nameof(DoubleColor));
            NotifyOfPropertyChange(nameof(Color));
            NotifyOfPropertyChange(nameof(Name));
        }

        /// <summary>
        /// RGB components are diffed first, then HSB; A and Alpha are raised only when the alpha
        /// channel changed.
        /// </summary>
        private void NotifyOfPropertyChangeColorComponents()
        {
            this.NotifyOfPropertyChangeRgbComponents();
            this.NotifyOfPropertyChangeHsbComponents();

            if (this.previous.A != this.color.A)
            {
                this.NotifyOfPropertyChange(nameof(A));
                this.NotifyOfPropertyChange(nameof(Alpha));
            }
        }

        private void NotifyOfPropertyChangeHsbComponents()
        {
            // Both colors are converted to AHSB, so an RGB change raises Hue, Saturation or
            // Brightness only when the converted component actually differs.
            var oldHsb = this.previous.ToAHSB();
            var newHsb = this.color.ToAHSB();

            if (oldHsb.H != newHsb.H)
            {
                this.NotifyOfPropertyChange(nameof(Hue));
            }

            if (oldHsb.Saturation != newHsb.Saturation)
            {
                this.NotifyOfPropertyChange(nameof(Saturation));
            }

            if (oldHsb.Brightness != newHsb.Brightness)
            {
                this.NotifyOfPropertyChange(nameof(Brightness));
            }
        }

        private void NotifyOfPropertyChangeRgbComponents()
        {
            // Example: going from (255,0,0) to (255,0,128) raises only B among the three channels.
            var oldRgb = this.previous;
            var newRgb = this.color;

            if (oldRgb.R != newRgb.R)
            {
                this.NotifyOfPropertyChange(nameof(R));
            }

            if (oldRgb.G != newRgb.G)
            {
                this.NotifyOfPropertyChange(nameof(G));
            }

            if (oldRgb.B != newRgb.B)
            {
                this.NotifyOfPropertyChange(nameof(B));
            }
        }
    }
}
