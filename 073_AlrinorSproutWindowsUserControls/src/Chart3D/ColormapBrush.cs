namespace Alrinor.Sprout.Windows.UserControls.Chart3D
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// The colour ramps a <see cref="ColormapBrush"/> can spread over its length.
    /// </summary>
    public enum ColormapKind
    {
        /// <summary>Red through yellow to green, along the HSV hue circle.</summary>
        RedToGreenHsv,

        /// <summary>Deep blue through cyan and green to yellow, as water rising onto land.</summary>
        Flood,

        /// <summary>Dark blue through cyan, green, yellow and orange to dark red.</summary>
        Turbo,

        /// <summary>Black through purple, red, orange and yellow to white, as a thermal image.</summary>
        IronBow
    }

    /// <summary>
    /// A colour map of <see cref="ColormapLength"/> brushes spread evenly along a <see cref="ColormapKind"/> ramp, with the value
    /// range (<see cref="Ymin"/> to <see cref="Ymax"/>, in <see cref="Ydivisions"/> steps) its callers map onto it.
    /// </summary>
    public class ColormapBrush
    {
        private static readonly Color[] FloodStops = { Color.FromRgb(0, 0, 96), Color.FromRgb(0, 64, 255), Color.FromRgb(0, 224, 255), Color.FromRgb(0, 192, 64), Color.FromRgb(255, 255, 0) };
        private static readonly Color[] TurboStops = { Color.FromRgb(48, 18, 59), Color.FromRgb(40, 120, 255), Color.FromRgb(26, 228, 182), Color.FromRgb(164, 252, 60), Color.FromRgb(250, 186, 57), Color.FromRgb(228, 70, 10), Color.FromRgb(122, 4, 3) };
        private static readonly Color[] IronBowStops = { Color.FromRgb(0, 0, 0), Color.FromRgb(80, 0, 140), Color.FromRgb(200, 0, 90), Color.FromRgb(255, 110, 0), Color.FromRgb(255, 220, 0), Color.FromRgb(255, 255, 255) };

        public ColormapBrush()
            : this(64)
        {
        }

        public ColormapBrush(int colormapLength)
            : this(colormapLength, ColormapKind.Turbo)
        {
        }

        public ColormapBrush(int colormapLength, ColormapKind colormapBrushType)
        {
            this.ColormapLength = colormapLength;
            this.ColormapBrushType = colormapBrushType;
            this.Ymax = 10;
            this.Ydivisions = 10;
        }

        public int ColormapLength { get; set; }

        public ColormapKind ColormapBrushType { get; set; }

        public double Ymin { get; set; }

        public double Ymax { get; set; }

        public int Ydivisions { get; set; }

        public void SetColormapMin(double ymin)
        {
            this.Ymin = ymin;
        }

        public void SetColormapMax(double ymax)
        {
            this.Ymax = ymax;
        }

        public void SetColormapIncrement(int ydivisions)
        {
            this.Ydivisions = ydivisions;
        }

        /// <summary>
        /// The map's brushes, first to last along the ramp; a length below one gives the ramp's first colour alone.
        /// </summary>
        public SolidColorBrush[] ColormapBrushes()
        {
            int length = Math.Max(1, this.ColormapLength);
            var brushes = new SolidColorBrush[length];
            for (int i = 0; i < length; i++)
            {
                double t = length == 1 ? 0 : (double)i / (length - 1);
                brushes[i] = new SolidColorBrush(this.GetColor(t));
            }

            return brushes;
        }

        private Color GetColor(double t)
        {
            switch (this.ColormapBrushType)
            {
                case ColormapKind.RedToGreenHsv:
                    return FromHue(120 * t);
                case ColormapKind.Flood:
                    return Interpolate(FloodStops, t);
                case ColormapKind.IronBow:
                    return Interpolate(IronBowStops, t);
                default:
                    return Interpolate(TurboStops, t);
            }
        }

        private static Color Interpolate(Color[] stops, double t)
        {
            double position = t * (stops.Length - 1);
            int index = Math.Min((int)position, stops.Length - 2);
            double f = position - index;
            Color a = stops[index];
            Color b = stops[index + 1];
            return Color.FromRgb((byte)Math.Round(a.R + (b.R - a.R) * f), (byte)Math.Round(a.G + (b.G - a.G) * f), (byte)Math.Round(a.B + (b.B - a.B) * f));
        }

        /// <summary>The fully saturated, full-value colour of a hue in degrees (0 red, 60 yellow, 120 green).</summary>
        private static Color FromHue(double hue)
        {
            double sector = hue / 60;
            double x = 1 - Math.Abs(sector % 2 - 1);
            double r = 0, g = 0;
            if (sector < 1)
            {
                r = 1;
                g = x;
            }
            else
            {
                r = x;
                g = 1;
            }

            return Color.FromRgb((byte)Math.Round(r * 255), (byte)Math.Round(g * 255), 0);
        }
    }
}
