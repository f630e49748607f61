namespace Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities
{
    using System.Collections.ObjectModel;

    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Windows.Controls.Media.Utilities;

    using Caliburn.Micro;

    using ColorWheel = Alrinor.Sprout.Media.ColorWheel;

    /// <summary>
    /// The colours of a colour scheme on a colour wheel. Each colour stands at the base angle
    /// plus the offset of its vector (its Index) in the schema, e.g. 0 and 180 for Complementary;
    /// moving the base angle or the spread angle turns the hues of all colours, keeping their
    /// saturation and brightness. Gradient and Custom palettes keep the hues they are given.
    /// </summary>
    public class Palette : PropertyChangedBase
    {
        private readonly ObservableCollection<PaletteColor> colors = new ObservableCollection<PaletteColor>();

        private double angle = 30;

        private double baseAngle;

        private ColorSchemaType schema;

        private ColorWheel wheel;

        public ObservableCollection<PaletteColor> Colors => this.colors;

        public ColorWheel Wheel
        {
            get => this.wheel;
            set
            {
                this.wheel = value;
                this.NotifyOfPropertyChange(nameof(this.Wheel));
                this.Update();
            }
        }

        public ColorSchemaType Schema
        {
            get => this.schema;
            set
            {
                this.schema = value;
                this.NotifyOfPropertyChange(nameof(this.Schema));
                this.NotifyOfPropertyChange(nameof(this.MaxVectorIndex));
                this.Update();
            }
        }

        /// <summary>
        /// Gets or sets the wheel angle of the first vector, in degrees.
        /// </summary>
        public double BaseAngle
        {
            get => this.baseAngle;
            set
            {
                this.baseAngle = ColorWheel.Normalize(value);
                this.NotifyOfPropertyChange(nameof(this.BaseAngle));
                this.Update();
            }
        }

        /// <summary>
        /// Gets or sets the spread between neighbouring vectors of the analogous, split and
        /// progressive schemas, in degrees.
        /// </summary>
        public double Angle
        {
            get => this.angle;
            set
            {
                this.angle = value;
                this.NotifyOfPropertyChange(nameof(this.Angle));
                this.Update();
            }
        }

        /// <summary>
        /// Gets the number of vectors of the schema; a colour's Index runs from 0 to one less.
        /// Progressive schemas have one vector per colour.
        /// </summary>
        public int MaxVectorIndex
        {
            get
            {
                switch (this.schema)
                {
                    case ColorSchemaType.ContrastingProgressive:
                    case ColorSchemaType.ShadesProgressive:
                    case ColorSchemaType.TintsProgressive:
                    case ColorSchemaType.WarmCoolProgressive:
                        return System.Math.Max(1, this.colors.Count);
                    default:
                        return this.GetOffsets().Length;
                }
            }
        }

        /// <summary>
        /// Makes a palette of <paramref name="count"/> colours: the first is the given colour, the
        /// others take the given saturation and brightness (0 to 1) and the hues of the schema.
        /// </summary>
        public static Palette Create(ColorWheel wheel, Color color, ColorSchemaType schema, int count, double saturation, double brightness)
        {
            var first = color.ToDoubleColor().ToAHSB();
            var palette = new Palette { wheel = wheel, schema = schema };
            palette.baseAngle = wheel?.GetAngle(first) ?? first.H;
            for (var i = 0; i < count; i++)
            {
                var ahsb = i == 0 ? first : new AHSB(first.A, first.H, saturation, brightness);
                var paletteColor = new PaletteColor { AHSB = ahsb };
                palette.colors.Add(paletteColor);
            }

            var vectors = palette.MaxVectorIndex;
            for (var i = 0; i < count; i++)
            {
                palette.colors[i].Index = i % vectors;
            }

            palette.Update();
            return palette;
        }

        private double[] GetOffsets()
        {
            switch (this.schema)
            {
                case ColorSchemaType.Complementary:
                    return new[] { 0d, 180d };
                case ColorSchemaType.Analogous:
                    return new[] { 0d, -this.angle, this.angle };
                case ColorSchemaType.Neutral:
                    return new[] { 0d, -this.angle / 2, this.angle / 2, -this.angle, this.angle };
                case ColorSchemaType.SplitComplementary:
                    return new[] { 0d, 180d - this.angle, 180d + this.angle };
                case ColorSchemaType.SplitAnalogous:
                    return new[] { 0d, -this.angle, this.angle, 180d };
                case ColorSchemaType.Triadic:
                    return new[] { 0d, 120d, 240d };
                case ColorSchemaType.Tetradic:
                    return new[] { 0d, 2 * this.angle, 180d, 180d + 2 * this.angle };
                case ColorSchemaType.Square:
                    return new[] { 0d, 90d, 180d, 270d };
                default:
                    return new[] { 0d };
            }
        }

        /// <summary>
        /// Turns every colour to the hue of its vector; monochromatic, shades and tints step the
        /// brightness or saturation of the first colour down along the list.
        /// </summary>
        private void Update()
        {
            if (this.wheel == null || this.colors.Count == 0 || this.schema == ColorSchemaType.Gradient || this.schema == ColorSchemaType.Custom)
            {
                return;
            }

            var offsets = this.GetOffsets();
            var first = this.colors[0].AHSB;
            for (var position = 0; position < this.colors.Count; position++)
            {
                var paletteColor = this.colors[position];
                var index = paletteColor.Index;
                var step = (double)position / this.colors.Count;
                double offset;
                switch (this.schema)
                {
                    case ColorSchemaType.ContrastingProgressive:
                        offset = (index % 2) * 180d + (index / 2) * this.angle;
                        break;
                    case ColorSchemaType.WarmCoolProgressive:
                        offset = index * this.angle;
                        break;
                    default:
                        offset = offsets[index % offsets.Length];
                        break;
                }

                var current = paletteColor.AHSB;
                var hue = this.wheel.GetColor(this.baseAngle + offset).ToAHSB().H;
                var saturation = this.schema == ColorSchemaType.TintsProgressive ? first.S * (1 - step) : current.S;
                var brightness = this.schema == ColorSchemaType.ShadesProgressive || this.schema == ColorSchemaType.Monochromatic ? first.B * (1 - step) : current.B;
                paletteColor.AHSB = new AHSB(current.A, hue, saturation, brightness);
            }
        }
    }
}
