/*
 * Converts colors between byte RGBA, double RGBA in 0–1, AHSB and AHSL, and builds adjustments on
 * top of those conversions. Lightness changes go from RGB to AHSL, alter L and convert back. Hue
 * changes go through AHSB with hue in degrees. Inversions work directly on the RGB channels.
 */
namespace Alrinor.Sprout.Windows.Controls.Media.Utilities 
{ 
    using System;
    using Common;
    using Sprout.Math;
    using Color = Alrinor.Sprout.Media.Color;
    using System.Windows;

    public static class ColorExtensions
	{
		public static DoubleColor Darker(this DoubleColor color, double amount)
		{
			var hsl = color.ToAHSL();
			// Dividing L by amount darkens when amount exceeds 1, so L=0.6 with amount 2 gives
			// 0.3. When that barely changes L, as for L=0 or amount 1, the result is multiplied
			// back by amount, which leaves L as it was. The L setter clamps the result to 0–1.
			var newLuma = hsl.L / amount;
			if (Math.Abs(hsl.L - newLuma) < 0.001) 
				newLuma *= amount;
			hsl.L = newLuma;
            return hsl.ToDoubleColor();
        }

		public static Color Darker(this Color color, double amount)
		{
			return color.ToDoubleColor().Darker(amount).ToColor();
		}

		public static Color GetForeground(this Color backgroundColor)
		{
			// Returns the inverse of each RGB channel, not an HSL-based result, and keeps alpha.
			var hslComponents = backgroundColor.Invert();
			return hslComponents;
		}

		public static DoubleColor Invert(this DoubleColor color)
		{
			return new DoubleColor(1 - color.R, 1 - color.G, 1 - color.B, color.A);
 		}

		public static Color Invert(this Color color)
		{
			return new Color((byte)(255 - color.R), (byte)(255 - color.G), (byte)(255 - color.B), color.A);
		}

		public static Color InvertLuminosity(this Color color)
		{
			var hslComps = color.ToDoubleColor().ToAHSL();
			// Luminance is on the 0–240 byte scale, so L=0.25 reads as 60, becomes 180 and maps
			// back to L=0.75.
			var invertedLuminance = 240 - hslComps.Luminance;
			hslComps.Luminance = (Byte)(invertedLuminance < 0 ? 0 : invertedLuminance);
			return hslComps.ToDoubleColor().ToColor();
		}

		public static DoubleColor Lighter(this DoubleColor color, double amount)
		{
			var hsl = color.ToAHSL();
			// Like Darker, this first divides L by amount. Only when that leaves L nearly
			// unchanged is L multiplied by amount instead, and the L setter caps the product at 1.
			var newLuma = hsl.L / amount;
			if (Math.Abs(hsl.L - newLuma) < 0.001)
				newLuma = hsl.L * amount;
			hsl.L = newLuma;
            return hsl.ToDoubleColor();
        }

		public static Color Lighter(this Color color, double amount)
		{
			return color.ToDoubleColor().Lighter(amount).ToColor();
		}

		public static DoubleColor Modify(this DoubleColor color, double? r, double? g, double? b, double? a)
		{ 
			return new DoubleColor(r ?? color.R, 
								   g ?? color.G, 
								   b ?? color.B, 
								   a ?? color.A
								   );
		}

		public static AHSB Modify(this AHSB hsb, double? hue, double? saturation, double? brightness)
		{
			return new AHSB(hue ?? hsb.Hue,
							saturation ?? hsb.Saturation,
							brightness ?? hsb.Brightness,
							hsb.Alpha
							);
		}

		public static DoubleColor ModifyHue(this DoubleColor color, ColorWheel wheel, double hue)
		{
			// The hue first passes through AHSB on the degree scale. The converted color is then
			// handed, with the same hue, to ModifyHueByWheel.
			var rgb = color.ToAHSB().Modify(hue, null, null);
			return rgb.ToDoubleColor().ModifyHueByWheel(wheel, hue);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AHSB")]
		public static AHSB ToAHSB(this DoubleColor color)
        {
            var m = Math.Max(Math.Max(color.R, color.G), color.B);
            var n = Math.Min(Math.Min(color.R, color.G), color.B);
            var chroma = m - n;

            double hue;
            // m+n-1 equals twice the lightness minus one, so this is chroma over 1-|2L-1|. A grey
            // (m == n) gets 0 instead of a division by zero.
            var sat = MathExtensions.Fix(m == n ? 0.0 : chroma / (1.0 - Math.Abs((m + n) - 1.0)));
            if (m == n)
            {
                hue = 0.0;
            }
            else if (color.R == m)
            {
                // Hue is counted in sixths of the circle from the largest channel. The red case
                // can be negative, as (1, 0, 0.5) gives -0.5, and that value is passed through Mod
                // with 6.
                hue = NDoubleExtensions.Mod((color.G - color.B) / chroma, 6.0);
            }
            else if (color.G == m)
            {
                hue = (color.B - color.R) / chroma + 2.0;
            }
            else
            {
                hue = (color.R - color.G) / chroma + 4.0;
            }
            // Brightness here is the HSL lightness (m+n)/2. Pure red (1,0,0) gives saturation 1,
            // hue 0 and brightness 0.5.
            var br = MathExtensions.Fix((m + n) * 0.5);
            return new AHSB(MathExtensions.Fix(hue * 60.0), sat, br, color.A);
        }

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AHSL")]
		public static AHSL ToAHSL(this DoubleColor color)
        {
            var ms = new double[2];
            ms[0] = Math.Max(Math.Max(color.R, color.G), color.B);
            ms[1] = Math.Min(Math.Min(color.R, color.G), color.B);
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = ms[0] + ms[1];
            double num6 = ms[0] - ms[1];
            if (ms[0] == ms[1])
                return new AHSL(0.0, 0.0, num5 / 2.0, color.A);
            // num5 below 1 means lightness below 0.5, where saturation is chroma/(max+min).
            // Otherwise it is chroma/(2-max-min).
            if (num5 < 1.0)
                num4 = num6 / num5;
            else
                num4 = num6 / (2.0 - num5);
            // These checks are not exclusive, so when channels tie for the maximum the last
            // matching one wins. (1,0,1) takes the blue branch: 4+1 = 5 sectors, which is 300
            // degrees and is stored as about 0.833 of a turn.
            if (ms[0] == color.R)
                num3 = (color.G - color.B) / num6;
            if (ms[0] == color.G)
                num3 = MathExtensions.Fix(2.0 + (color.B - color.R) / num6);
            if (ms[0] == color.B)
                num3 = MathExtensions.Fix(4.0 + (color.R - color.G) / num6);
            num3 = NDoubleExtensions.Mod(num3 * 60.0, 360.0);
            return new AHSL(num3 / 360.0, num4, num5 / 2.0, color.A);
        }

        public static int ToArgb(this DoubleColor color)
        {
            var converted = color.ToColor();
            // Packs the bytes as 0xAARRGGBB. An alpha of 128 or more sets the sign bit and gives a
            // negative int.
            return (converted.A << 24) | (converted.R << 16) | (converted.G << 8) | converted.B;
        }

		public static Color ToColor(this DoubleColor color)
		{
			return new Color((byte) Math.Round(color.R * 255),
							 (byte) Math.Round(color.G * 255),
							 (byte) Math.Round(color.B * 255),
							 (byte) Math.Round(color.A * 255));
		}

		public static DoubleColor ToDoubleColor(this Color color)
		{
			return new DoubleColor(color.R / 255.0,
							 color.G / 255.0,
							 color.B / 255.0,
							 color.A / 255.0);
		}

		public static DoubleColor ToDoubleColor(this AHSB color)
        {
            // chroma is the spread between the strongest and weakest channel, x is the middle
            // channel, and m lifts all three to the target brightness. Hue 90, saturation 1 and
            // brightness 0.5 give chroma 1, sector 1.5, x 0.5, m 0 and RGB (0.5, 1, 0).
            var chroma = (1.0 - Math.Abs(2.0 * color.Brightness - 1.0)) * color.Saturation;
            var sector = NDoubleExtensions.Mod(color.Hue, 360.0) / 60.0;
            var x = chroma * (1.0 - Math.Abs(NDoubleExtensions.Mod(sector, 2.0) - 1.0));
            var m = color.Brightness - chroma / 2.0;
            double r, g, b;
            if (sector < 1.0)
            {
                r = chroma;
                g = x;
                b = 0.0;
            }
            else if (sector < 2.0)
            {
                r = x;
                g = chroma;
                b = 0.0;
            }
            else if (sector < 3.0)
            {
                r = 0.0;
                g = chroma;
                b = x;
            }
            else if (sector < 4.0)
            {
                r = 0.0;
                g = x;
                b = chroma;
            }
            else if (sector < 5.0)
            {
                r = x;
                g = 0.0;
                b = chroma;
            }
            else
            {
                r = chroma;
                g = 0.0;
                b = x;
            }
            return new DoubleColor(r + m, g + m, b + m, color.Alpha);
        }

        public static DoubleColor ToDoubleColor(this AHSL color)
        {
            var v = (1.0 - Math.Abs(2.0 * color.L - 1.0)) * color.S;
            var mv = color.L - v / 2.0;
            // H is a 0–1 fraction, so num2 is the sixth-of-circle sector. H=1 gives 6, which lands
            // in the final branch with num3 equal to 0 and so yields red, like H=0.
            var num2 = Math.Floor(color.H * 6.0);
            var num3 = v * (1.0 - Math.Abs(NDoubleExtensions.Mod(color.H * 6.0, 2.0) - 1.0));
            var num4 = 0.0;
            var num5 = 0.0;
            var num6 = 0.0;
            if (num2 == 0.0)
            {
                num4 = v;
                num5 = num3;
            }
            else if (num2 == 1.0)
            {
                num4 = num3;
                num5 = v;
            }
            else if (num2 == 2.0)
            {
                num5 = v;
                num6 = num3;
            }
            else if (num2 == 3.0)
            {
                num5 = num3;
                num6 = v;
            }
            else if (num2 == 4.0)
            {
                num4 = num3;
                num6 = v;
            }
            else
            {
                num4 = v;
                num6 = num3;
            }
            return new DoubleColor(num4 + mv, num5 + mv, num6 + mv, color.A);
        }
    }
}
