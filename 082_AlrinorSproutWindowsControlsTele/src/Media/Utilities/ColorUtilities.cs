using Alrinor.Sprout.Media;
using System;
using System.Windows;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities
{
    using ColorWheel = Alrinor.Sprout.Media.ColorWheel;

    /// <summary>
    /// Set of helper functions for RadColorControls.
    /// </summary>
    internal static class ColorUtilities
    {
        #region Angle and Color computation

        /// <summary>
        /// Returns the angle (Hue) of a point of a wheel whose centers is at the given radius, including a given angle shifting.
        /// </summary>
        internal static double GetAngleFromPoint(Point p, double radius, double angleShift)
        {
            // Shifts screen coordinates, where y grows downward, to a wheel centred at (radius,
            // radius) with y up. The result is in degrees from -180 to 180 plus the shift, and it
            // is not normalized.
            return (System.Math.Atan2(-p.Y + radius, p.X - radius) * 180 / System.Math.PI) + angleShift;
        }

        /// <summary>
        /// Returns an ARGB color for a given color wheel and a pair of points, using a given
        /// painting method, a former color, and a gradient.
        /// </summary>
        internal static int GetArgbColor(ColorWheel colorWheel,
                                        double degree,
                                        double currentRadius,
                                        double gradRadius,
                                        WheelPaintMethod paintMethod)
        {
            return GetDoubleColor(colorWheel, degree, currentRadius, gradRadius, paintMethod).ToArgb();
        }

        /// <summary>
        /// Returns a new color, resulting from modifying the given color according to the given painting
        /// method, using a lightness value.
        /// </summary>
        /// <param name="orginalColor">The color used as base.</param>
        /// <param name="newPoint">The point to evaluate.</param>
        /// <param name="radius">The radius of the wheel.</param>
        /// <param name="valueRadius">The radius used as range for the saturation or brightness.</param>
        /// <param name="paintMethod">Specify whether the saturation, the bightness or none of them should be modified.</param>
        internal static DoubleColor GetColorFromPoint(AHSB orginalColor,
                                                    Point newPoint,
                                                    double radius,
                                                    double valueRadius,
                                                    WheelPaintMethod paintMethod) 
        {
            var y = -newPoint.Y + radius;
            var x = newPoint.X - radius;
            // Distance from the centre as a fraction of valueRadius, clamped to [0, 1]. For
            // example, radius 100 and point (150, 100) give a distance of 50, so valueRadius 100
            // yields 0.5.
            double newValue = System.Math.Min(1.0, System.Math.Max(0.0, System.Math.Sqrt(x * x + y * y) / valueRadius));
            switch (paintMethod)
            {
                case WheelPaintMethod.Brightness:
                    // Brightness mode fixes the second component at 1.0 and drives the third by
                    // distance.
                    return orginalColor.Modify(null, 1.0, newValue).ToDoubleColor();
                case WheelPaintMethod.Luminance:
                case WheelPaintMethod.InverseLuminance:
                    // Luminance is inverted so that the centre is L = 1 and the rim is L = 0.
                    // InverseLuminance runs the other way.
                    if (paintMethod == WheelPaintMethod.Luminance)
                    {
                        newValue = 1 - newValue;
                    }
                    AHSL ahsl = orginalColor.ToDoubleColor().ToAHSL();
                    ahsl.L = newValue;
                    return ahsl.ToDoubleColor();
                default:
                    return orginalColor.Modify(null, newValue, null).ToDoubleColor();
            }
        }

        /// <summary>
        /// Returns the color at the given point in the given wheel, using the given radius of the circle,
        /// an angle shifting, the desired method to cumpute the value up to the color, and both the offset
        /// of the point and the hue of the color.
        /// The offset is the pixel number of the given point, the hue is the radial angle of the color.
        /// </summary>
        /// <param name="radius">The radius of the swatch.</param>
        /// <param name="x">The horizontal position of the point within the swatch.</param>
        /// <param name="y">The vertical position of the point within the swatch.</param>
        /// <param name="angleShift">An angular difference shifting in degrees.</param>
        /// <param name="sectorWidth">The width of an ark sector of the swatch.</param>
        /// <param name="colorWheel">A customized color wheel.</param>
        /// <param name="paintMethod">The direction of a color shifting.</param>
        /// <param name="offset">The position of the point in the byte array of the swatch.</param>
        /// <param name="degree">The hue of the color.</param>
        internal static int GetColorFromPoint(int radius,
                                            double x,
                                            double y,
                                            double angleShift,
                                            double sectorWidth,
                                            ColorWheel colorWheel,
                                            WheelPaintMethod paintMethod,
                                            out int offset,
                                            out double degree)
        {
            // Here x and y are already relative to the swatch centre, not to its top-left corner.
            var l = System.Math.Sqrt(x * x + y * y);
            // Compute the radial angle and sector, to get the values for hue
            var angle = System.Math.Atan2(y, x);
            // The gradient area ends three sector widths inside the rim.
            var gradRadius = radius - sectorWidth * 3;
            // Ring index counted inward from the rim, where 0 is outermost. Points outside the
            // wheel give 0 or a negative value, because the cast truncates toward zero.
            var na = (int)((radius - l) / sectorWidth);

            // Shift and normalize the angle to get the hue.
            var n = ColorWheel.Normalize(360 - (angle * (180 / System.Math.PI)) + angleShift);
            // Row-major pixel index into a buffer 2 * radius wide. For example, radius 100 and x =
            // y = 0 give 100 * 200 + 100 = 20100.
            offset = (int)(y + radius) * (radius * 2) + (int)(x + radius);

            // snap the hue to the step of the outer sectors
            double i;
            // Rounds the hue to the nearest ring step. For example, 44 with a 30° step gives 30.
            // Near 360 the result can be 360 rather than 0: 350 with a 60° step gives 360.
            switch (na)
            {
                case 0:
                    i = 60;
                    n = (int)((n + i / 2) / i) * i;
                    break;
                case 1:
                    i = 30;
                    n = (int)((n + i / 2) / i) * i;
                    break;
                case 2:
                    i = 15;
                    n = (int)((n + i / 2) / i) * i;
                    break;
            }

            // Ring points and points outside the wheel, where na is negative, return 0 and report
            // only the hue. Only the gradient area, where l <= gradRadius, gets a computed color.
            if (na <= 2)
            {
                degree = n;
                return 0;
            }

            degree = n;
            // Because na > 2 implies l <= gradRadius, the ratio l / gradRadius stays within [0,
            // 1].
            return GetArgbColor(colorWheel, n, l, gradRadius, paintMethod);
        }

        #endregion Angle and Color computation


        #region Extensions
        /// <summary>
        /// Transform a given DoubleColor into a new color, given an input angle (Hue) and radius (Saturation).
        /// </summary>
        internal static DoubleColor GetDoubleColor(ColorWheel colorWheel,
                                                double degree,
                                                double currentRadius,
                                                double gradRadius,
                                                WheelPaintMethod paintMethod)
        {
            DoubleColor result;

            // The ratio currentRadius / gradRadius is not clamped here, so callers must keep it
            // within [0, 1]. A zero gradRadius yields Infinity or NaN.
            DoubleColor hue = colorWheel.GetColor(degree);
            switch (paintMethod)
            {
                case WheelPaintMethod.Brightness:
                    result = hue.ToAHSB().Modify(null, 1.0, (currentRadius / gradRadius)).ToDoubleColor();
                    break;
                case WheelPaintMethod.InverseLuminance:
                    AHSL ahsl = hue.ToAHSL();
                    ahsl.L = (currentRadius / gradRadius);
                    result = ahsl.ToDoubleColor();
                    break;
                case WheelPaintMethod.Luminance:
                    ahsl = hue.ToAHSL();
                    ahsl.L = 1 - (currentRadius / gradRadius);
                    result = ahsl.ToDoubleColor();
                    break;
                default:
                    result = hue.ToAHSB().Modify(null, (currentRadius / gradRadius), null).ToDoubleColor();
                    break;
            }

            return result;
        }
        #endregion
        /// <summary>
        /// Converts the given color into a brush.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        internal static Brush ToBrush(this Alrinor.Sprout.Media.Color color)
        {
            var result = new SolidColorBrush(color.ToColor());
            // Freezing makes the brush immutable and usable from other threads. Each call returns
            // a new instance.
            result.Freeze();
            return result;
        }

        /// <summary>
        /// Converts the given color into a brush.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        internal static Brush ToBrush(this System.Windows.Media.Color color)
        {
            var result = new SolidColorBrush(color);
            result.Freeze();
            return result;
        }

        /// <summary>
        /// Converts the given color into a brush.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        internal static System.Windows.Media.Color ToColor(this Alrinor.Sprout.Media.Color color)
        {
            // Copies all four channels, including alpha.
            return global::System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
