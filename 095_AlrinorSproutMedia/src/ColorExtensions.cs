using Alrinor.Sprout.Math;
using System;
using System.Windows.Media;

namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// Provides a set of static methods for querying a Color.
    /// </summary>
    public static class ColorExtensions
    {
        #region Color Extensions

        /// <summary>
        /// Gets a value indicating whether the Color is completely black.
        /// </summary>
        /// <param name="color">The color to evaluate.</param>
        /// <returns>True if the color is completely black. Otherwise, false.</returns>
        public static bool IsBlack(this Color color)
        {
            return color.ToRgb() == 0u;
        }

        /// <summary>
        /// Gets a value indicating whether the Color is completely transparent.
        /// </summary>
        /// <param name="color">The color to evaluate.</param>
        /// <returns>True if the color is complete transparent. Otherwise, false.</returns>
        public static bool IsTransparent(this Color color)
        {
            return color.A == 0;
        }

        /// <summary>
        /// Gets a value indicating whether the Color is completely white.
        /// </summary>
        /// <param name="color">The color to evaluate.</param>
        /// <returns>True if the color is completely white. Otherwise, false.</returns>
        public static bool IsWhite(this Color color)
        {
            return color.ToRgb() == 0xFFFFFFu;
        }

        /// <summary>
        /// Returns a one of <see cref="Colors.White"/> or <see cref="Colors.Black"/> based upon which provides the most contrast against the background color.
        /// </summary>
        /// <param name="backgroundColor">The background color.</param>
        /// <returns>One of <see cref="Colors.White"/> or <see cref="Colors.Black"/> based upon which provides the most contrast against the background color.</returns>
        public static Color GetForeground(this Color backgroundColor)
        {
            AHSB adapted = backgroundColor.ToDoubleColor().ToAHSB();
            // Brightness is the largest channel, so a saturated color such as pure blue (0, 0,
            // 255) has B = 1 and gets black text. Exactly 0.5 gets white.
            return adapted.B > 0.5 ? Color.Black : Color.White;
        }

        #endregion Color Extensions

        #region Double Color Extensions

        /// <summary>
        /// Darkens the given color.
        /// </summary>
        /// <param name="color">The color to darken.</param>
        /// <param name="amount">The amount to darken the color.</param>
        /// <returns>The darkend color.</returns>
        /// <seealso cref="Lighter(Color, Double)"/>
        public static DoubleColor Darker(this DoubleColor color, double amount)
        {
            var adaptedColor = color.ToAHSL();
            // The lightness is interpolated toward 0 by amount. An amount of 0 leaves the
            // lightness unchanged.
            adaptedColor.L = Math.MathUtil.Lerp(adaptedColor.L, 0, amount);

            return adaptedColor.ToDoubleColor();
        }

        /// <summary>
        /// Darkens the given color.
        /// </summary>
        /// <param name="color">The color to darken.</param>
        /// <param name="amount">The amount to darken the color.</param>
        /// <returns>The darkend color.</returns>
        /// <seealso cref="Lighter(Color, Double)"/>
        public static Color Darker(this Color color, double amount)
        {
            return color.ToDoubleColor().Darker(amount).ToColor();
        }

        /// <summary>
        /// Inverts the color.
        /// </summary>
        /// <param name="color">The color to invert.</param>
        /// <returns>The inverted color.</returns>
        public static DoubleColor Invert(this DoubleColor color)
        {
            var result = new DoubleColor();
            
            result.A = color.A;
            // The channels are mirrored on the 0-255 scale, and alpha is copied unchanged.
            result.R = 255.0 - color.R;
            result.G = 255.0 - color.G;
            result.B = 255.0 - color.B;
            
            return result;
        }

        /// <summary>
        /// Inverts the color.
        /// </summary>
        /// <param name="color">The color to invert.</param>
        /// <returns>The inverted color.</returns>
        public static Color Invert(this Color color)
        {
            var result = new Color();

            result.A = color.A;
            // 255 minus a byte always stays within 0-255, so the cast cannot wrap. Alpha is kept
            // unchanged.
            result.R = (byte)(255 - color.R);
            result.G = (byte)(255 - color.G);
            result.B = (byte)(255 - color.B);
            
            return result;
        }

        /// <summary>
        /// Inverts the luminosity in an HSL color space. Should preserve the chroma and hue of the color.
        /// </summary>
        /// <param name="color">The color to invert.</param>
        /// <returns>The resulting color.</returns>
        public static Color InvertLuminosity(this Color color)
        {
            AHSL adapted = color.ToDoubleColor().ToAHSL();
            AHSL luminosityInverted = adapted;
            // Lightness is mirrored about 0.5, with hue and saturation kept, so 0.2 becomes 0.8.
            luminosityInverted.L = 1.0 - adapted.L;

            return luminosityInverted.ToDoubleColor().ToColor();
        }

        /// <summary>
        /// Lightens the given color.
        /// </summary>
        /// <param name="color">The color to lighten.</param>
        /// <param name="amount">The amount to lighten the color.</param>
        /// <returns>The lightened color.</returns>
        /// <seealso cref="Darker(Color, Double)"/>
        public static DoubleColor Lighter(this DoubleColor color, double amount)
        {
            var adaptedColor = color.ToAHSL();
            // The lightness is interpolated toward 1 by amount. An amount of 0 leaves the
            // lightness unchanged.
            adaptedColor.L = Math.MathUtil.Lerp(adaptedColor.L, 1, amount);

            return adaptedColor.ToDoubleColor();
        }

        /// <summary>
        /// Lightens the given color.
        /// </summary>
        /// <param name="color">The color to lighten.</param>
        /// <param name="amount">The amount to lighten the color.</param>
        /// <returns>The lightened color.</returns>
        /// <seealso cref="Darker(Color, Double)"/>
        public static Color Lighter(this Color color, double amount)
        {
            return color.ToDoubleColor().Lighter(amount).ToColor();
        }

        /// <summary>
        /// Modifies the channels of the color.
        /// </summary>
        public static DoubleColor Modify(this DoubleColor color, double? r = null, double? g = null, double? b = null, double? a = null)
        {
            // A null argument leaves that channel as it was.
            if (r.HasValue)
                color.R = r.Value;
            if (g.HasValue)
                color.G = g.Value;
            if (b.HasValue)
                color.B = b.Value;
            if (a.HasValue)
                color.A = a.Value;
            return color;
        }

        /// <summary>
        /// Modifies the channels of the color.
        /// </summary>
        public static AHSB Modify(this AHSB hsb, double? hue = null, double? saturation = null, double? brightness = null)
        {
            // A null argument leaves that component as it was.
            if (hue.HasValue)
                hsb.H = hue.Value;
            if (saturation.HasValue)
                hsb.S = saturation.Value;
            if (brightness.HasValue)
                hsb.B = brightness.Value;
            return hsb;
        }

        /// <summary>
        /// Returns this color with its hue replaced by the hue found on the color wheel at the given angle.
        /// </summary>
        /// <param name="wheel">The color wheel to use for the operation.</param>
        /// <param name="hue">The angle on the color wheel.</param>
        public static DoubleColor ModifyHue(this DoubleColor color, ColorWheel wheel, double hue)
        {
            // A null wheel is rejected before any conversion happens.
            if (wheel == null)
                throw new ArgumentNullException("colorWheel");

            // RGB to HSB
            var hsb = color.ToAHSB();
            // Only the hue of the wheel color is used. Its saturation, brightness and alpha are
            // discarded.
            var adapted = wheel.GetColor(hue).ToAHSB();

            // Keep the alpha, saturation and brightness of the original color
            return new AHSB(hsb.A, adapted.H, hsb.S, hsb.B).ToDoubleColor();
        }

        /// <summary>
        /// Converts the color into an AHBS structure.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>An AHBS structure containing the HSB version of the color.</returns>
        public static AHSB ToAHSB(this DoubleColor color)
        {
            double a, r, g, b;
            double min, max;
            double Delta;

            // Channels arrive in the 0-255 range and are scaled to 0.0-1.0, so the returned A, S
            // and B are fractions while H is in degrees.
            a = color.A /255;
            r = color.R / 255;
            g = color.G / 255;
            b = color.B / 255;
            
            max = System.Math.Max(r, System.Math.Max(g, b));
            min = System.Math.Min(r, System.Math.Min(g, b));

            // For a grey (all channels equal) hue and saturation are reported as 0, and brightness
            // is the shared channel value.
            if (max == min)
                return new AHSB(a, 0, 0, min);

            var H = 0.0;  

            var offset = 0.0;
            var sector = 0;
            // The smallest channel picks the sector, and the hue is measured back from that
            // sector's edge. For r=1, g=0.5, b=0, blue is smallest, so offset = 0.5, sector = 1,
            // Delta = 1 and H = 60 * (1 - 0.5) = 30.
            if (r == min)
            {
                offset = g - b;
                sector = 3;
            }
            else if (b == min)
            {
                offset = r - g;
                sector = 1;
            }
            else
            {
                offset = b - r;
                sector = 5;
            }

            Delta = max - min;
            
            // The result lies in the 0-360 degree range. Red with blue as the smallest channel
            // gives a hue near 0, and with green smallest a hue near 360.
            H = 60 * (sector - offset / Delta);
            
            // max cannot be 0 here, because max == min already returned for black.
            var saturation = Delta / max;

            return new AHSB(a, H, saturation, max);
        }

        /// <summary>
        /// Converts the color into an AHSL structure.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>An AHSL structure containing the HSL version of the color.</returns>
        public static AHSL ToAHSL(this DoubleColor color)
        {
            double offset = 0, saturation = 0;

            // Channels are scaled from 0-255 to 0.0-1.0. Hue is returned in degrees and S and L as
            // fractions.
            var red = color.R / 255;
            var green = color.G / 255;
            var blue = color.B / 255;
            var alpha = color.A / 255;

            var c1 = System.Math.Max(red,(System.Math.Max(green, blue)));
            var c2 = System.Math.Min(red, System.Math.Min(green, blue));

            if (c1 == c2)
                offset = 0;

            else if (c1 == red && green >= blue)
                offset = 60 * (green - blue) / (c1 - c2);

            else if (c1 == red && green < blue)
                offset = 60 * (green - blue) / (c1 - c2) + 360;

            else if (c1 == green)
                offset = 60 * (blue - red) / (c1 - c2) + 120;

            else if (c1 == blue)
                offset = 60 * (red - green) / (c1 - c2) + 240;

            // Pure red (255, 0, 0) gives c1 = 1 and c2 = 0, so hue 0, lightness 0.5 and saturation
            // 1.
            var lightness = (c1 + c2) / 2;
            if (lightness == 0 || c1 == c2)
                saturation = 0;
            else if (lightness > 0 && lightness <= 0.5)
                saturation = (c1 - c2) / (c1 + c2);
            else if (lightness > 0.5)
                saturation = (c1 - c2) / (2 - (c1 + c2));

            // A grey has no hue of its own, so the color's existing Hue value is carried over and
            // round trips through HSL do not lose it.
            if (saturation == 0)
                offset = color.Hue;

            // Black likewise keeps the color's existing Saturation, so darkening to zero and
            // lightening again can restore the chroma.
            if (lightness == 0)
                saturation = color.Saturation;

            return new AHSL(alpha, offset, saturation, lightness);
        }

        /// <summary>
        /// Converts the color into a packed 32-bit ARGB value.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>The color as a packed 32-bit ARGB value.</returns>
        public static Int32 ToArgb(this DoubleColor color)
        {
            var result = color.ToColor();

            // Each byte is promoted to int before the shift. Any alpha of 128 or more sets the
            // sign bit, so an opaque color yields a negative value. For example, opaque white is
            // -1.
            return result.R << 16 | result.G << 8 | result.B | result.A << 24;
        }

        /// <summary>
        /// Converts the color into a Color structure.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>A Color structure containing the DoubleColor version of the color.</returns>
        public static Color ToColor(this DoubleColor color)
        {
            Color result = new Color();

            // Math.Round defaults to rounding half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            result.A = (byte)System.Math.Round(color.A, 0);
            result.R = (byte)System.Math.Round(color.R, 0);
            result.G = (byte)System.Math.Round(color.G, 0);
            result.B = (byte)System.Math.Round(color.B, 0);

            return result;
        }

        /// <summary>
        /// Converts the color into a double precision color.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>A DoubleColor structure containing the Color version of the color.</returns>
        public static DoubleColor ToDoubleColor(this Color color)
        {
            return new DoubleColor(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Converts the AHSB color into a double precision color. The AHSB double values are assumed to be between 0.0-1.0. 
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>A Color structure containing the AHSB version of the color.</returns>
        public static DoubleColor ToDoubleColor(this AHSB color)
        {
            double alpha = color.A;
            double hue = color.H;
            double saturation = color.S;
            double value = color.B;


            // Hue is expected in degrees. The sector i is 0-5 and f is the fraction within that
            // sector. For hue 90, i = 1 and f = 0.5.
            int i = (int)(hue / 60) % 6;
            double f = hue / 60 - (int)(hue / 60);

            // Brightness is scaled to 0-255 here, so p, q and t come out in channel units. Alpha
            // is scaled separately in each case below.
            value = value * 255;
            var modifiedValue = value;
            var p = value * (1 - saturation);
            var q = value * (1 - f * saturation);
            var t = value * (1 - (1 - f) * saturation);

            DoubleColor result;

            switch (i)
            {
                case 0:
                    result = new DoubleColor(alpha * 255, modifiedValue, t, p);
                    break;
                case 1:
                    result = new DoubleColor(alpha * 255, q, modifiedValue, p);
                    break;
                case 2:
                    result = new DoubleColor(alpha * 255, p, modifiedValue, t);
                    break;
                case 3:
                    result = new DoubleColor(alpha * 255, p, q, modifiedValue);
                    break;
                case 4:
                    result = new DoubleColor(alpha * 255, t, p, modifiedValue);
                    break;
                default:
                    result = new DoubleColor(alpha * 255, modifiedValue, p, q);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Converts the AHSL color into a double precision color. The AHSL double values are assumed to be between 0.0-1.0. 
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>A Color structure containing the AHSL version of the color.</returns>
        public static DoubleColor ToDoubleColor(this AHSL color)
        {
            double offset = color.H;
            double saturation = color.S;
            double lightness = color.L;
            double alpha = color.A;

            // Hue is expected in degrees and is turned into a fraction of the full circle.
            double h = offset / 360;
            double q = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - (lightness * saturation);
            double p = 2 * lightness - q;

            // Red, green and blue are sampled a third of the circle apart, at h + 1/3, h and h -
            // 1/3.
            double[] t = new double[3] { h + (1.0 / 3.0), h, h - (1.0 / 3.0) };

            for (var i = 0; i < 3; i++)
            {
                // Only one wrap is applied, so each value is brought into 0-1 only when h itself
                // is within 0-1.
                if (t[i] < 0)
                    t[i]++;
                else if (t[i] > 1)
                    t[i]--;

                if (6 * t[i] < 1)
                    t[i] = p + (q - p) * 6 * t[i];
                else if (2 * t[i] < 1)
                    t[i] = q;
                else if (3 * t[i] < 2)
                    t[i] = p + (q - p) * ((2.0 / 3.0) - t[i]) * 6;
                else
                    t[i] = p;
            }

            // Zero saturation gives a grey with every channel equal to lightness * 255.
            if (saturation == 0)
                return new DoubleColor(alpha * 255, lightness * 255, lightness * 255, lightness * 255);
            else
                return new DoubleColor(alpha * 255, t[0] * 255, t[1] * 255, t[2] * 255);
        }
        #endregion

    }

}
