/*
 * Maps between hue angles and colors on three color wheels, and converts between stroke dash
 * pattern names and 16-bit masks. RGBColorWheel uses the hue directly. RYBColorWheel and
 * RYGBColorWheel override ToWheelAngle and ToRGBAngle with piecewise linear maps that stretch or
 * squeeze ranges of the RGB hue. GetAngle turns a color's RGB hue into a wheel angle, and GetColor
 * maps a wheel angle back to an RGB hue before building the color.
 */
namespace Alrinor.Sprout.Media
{
    using Alrinor.Sprout.Math;

    public class RGBColorWheel : ColorWheel
    {
        private static RGBColorWheel instance;

        /// <summary>
        /// Builds the color from an AHSB whose hue is the normalized angle and whose other three
        /// components are 1.
        /// </summary>
        public override DoubleColor GetColor(double angle) => new AHSB(1, Normalize(angle), 1, 1).ToDoubleColor();

        public override double GetAngle(DoubleColor color) => color.Hue;

        public override double GetAngle(AHSB color) => color.H;
    }

    public class RYBColorWheel : RGBColorWheel
    {
        private static RYBColorWheel instance;

        /// <summary>
        /// Converts to AHSB to read the RGB hue, then maps that hue onto the RYB wheel.
        /// </summary>
        public override double GetAngle(DoubleColor color) => ToWheelAngle(color.ToAHSB().H);

        public override double GetAngle(AHSB color) => ToWheelAngle(color.H);

        /// <summary>
        /// Normalizes first so the piecewise map sees an angle in wheel range, then passes the RGB
        /// hue to the base, which normalizes it again.
        /// </summary>
        public override DoubleColor GetColor(double angle) => base.GetColor(ToRGBAngle(Normalize(angle)));

        protected override double ToWheelAngle(double angle)
        {
            // RGB/RYB-Modell

            if (angle <= 60)
            {
                // RGB 0–60 (red to yellow) is doubled to fill 0–120 on the wheel.
                angle *= 2;
            }
            else if (angle <= 240)
            {
                // RGB 60–240 is squeezed by two thirds into 120–240, e.g. 150 becomes 90*2/3+120 =
                // 180; hues above 240 pass through unchanged.
                angle = ((angle - 60) * 2.0 / 3.0) + 120;
            }

            return angle;
        }

        protected override double ToRGBAngle(double angle)
        {
            // Inverse of ToWheelAngle: wheel 0–120 is halved back to RGB 0–60.
            if (angle <= 120)
            {
                angle /= 2.0;
            }
            else if (angle <= 240)
            {
                // Wheel 120–240 is stretched by 1.5 into RGB 60–240, e.g. 180 becomes 60*1.5+60 =
                // 150, which undoes the example above.
                angle = ((angle - 120) * 1.5) + 60;
            }

            return angle;
        }
    }

    public class RYGBColorWheel : RGBColorWheel
    {
        internal static RYGBColorWheel instance;

        public override double GetAngle(DoubleColor color) => this.ToWheelAngle(color.ToAHSB().H);

        public override DoubleColor GetColor(double angle) => new AHSB(1, this.ToRGBAngle(Normalize(angle)), 1, 1).ToDoubleColor();

        public override double GetAngle(AHSB color) => this.ToWheelAngle(color.H);

        /// <summary>
        /// Maps each RGB segment onto one 90 degree quarter: 0–60 to 0–90, 60–120 to 90–180,
        /// 120–240 to 180–270 and 240–360 to 270–360.
        /// </summary>
        protected override double ToWheelAngle(double angle)
        {
            // RGB/RYGB - Modell

            if (angle <= 60)
            {
                angle *= 1.5;
            }
            else if (angle <= 120)
            {
                angle = ((angle - 60) * 1.5) + 90;
            }
            else if (angle <= 240)
            {
                // Dividing by 4/3 squeezes 120 degrees into 90, e.g. RGB 180 becomes 60/1.333+180
                // = 225.
                angle = ((angle - 120) / 1.33333333333333333) + 180;
            }
            else
            {
                angle = ((angle - 240) / 1.33333333333333333) + 270;
            }
            return angle;
        }

        /// <summary>
        /// Inverts ToWheelAngle quarter by quarter; wheel 225 goes back to 45*1.333+120 = 180.
        /// </summary>
        protected override double ToRGBAngle(double angle)
        {
            // RGB/RYGB - Modell
            if (angle <= 90)
            {
                angle /= 1.5;
            }
            else if (angle <= 180)
            {
                angle = ((angle - 90) / 1.5) + 60;
            }
            else if (angle <= 270)
            {
                angle = ((angle - 180) * 1.3333333333333333) + 120;
            }
            else
            {
                angle = ((angle - 270) * 1.3333333333333333) + 240;
            }

            return angle;
        }
    }
}

namespace Alrinor.Sprout.Media
{
    using System;

    /// <summary>
    /// Muster für Strichlinie
    /// Muster 4 bit gesetzt = 1 
    /// Lücke 4 bit nicht gesetzt = 0 
    /// Folge kann sich beliebig wiederholen. (16,16,16) (32,12,10) 
    /// </summary>
    public abstract class StrokePattern
    {
        /// <summary>
        /// Zero marks an unbroken line and is also the fallback for names that are not recognized.
        /// </summary>
        public const int Solid = 0;

        /// <summary>
        /// 0xf0f0 repeats runs of four set bits and four clear bits; Dot's 0xaaaa alternates single
        /// bits.
        /// </summary>
        public const int Dash = 0xf0f0;

        public const int Dot = 0xaaaa;

        public const int DashDot = 0xf2f2;

        public const int DashDotDot = 0xfafa;

        #region Pattern

        private static StrokePattern instance;

        /// <summary>
        /// Matching is exact and case-sensitive; null, empty or unknown names all give Solid.
        /// </summary>
        public static int GetPattern(string patternName)
        {
            if (String.IsNullOrEmpty(patternName))
            {
                return Solid;
            }

            if (patternName == "Dash")
            {
                return Dash;
            }

            if (patternName == "Dot")
            {
                return Dot;
            }

            if (patternName == "DashDot")
            {
                return DashDot;
            }

            if (patternName == "DashDotDot")
            {
                return DashDotDot;
            }

            return Solid;
        }

        public static string GetPatternName(int strokePattern)
        {
            switch (strokePattern)
            {
                // Solid leaves the switch and returns "0", its number as text, while any unknown
                // value returns an empty string.
                case Solid:
                    break;
                case Dash:
                    return "Dash";
                case Dot:
                    return "Dot";
                case DashDot:
                    return "DashDot";
                case DashDotDot:
                    return "DashDotDot";

                default:
                    return String.Empty;
            }

            return Solid.ToString();
        }

        public static bool IsPredefinedPattern(int strokePattern)
        {
            switch (strokePattern)
            {
                case Dash:
                    return true;
                case DashDot:
                    return true;
                case DashDotDot:
                    return true;
                case Dot:
                    return true;
                case Solid:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts "0", the name GetPatternName gives for Solid, so every name it returns for a
        /// predefined pattern passes here; null or empty is rejected.
        /// </summary>
        public static bool IsPredefinedPattern(string patternName)
        {
            if (String.IsNullOrEmpty(patternName))
            {
                return false;
            }

            if (patternName == Solid.ToString())
            {
                return true;
            }

            if (patternName == "Dash")
            {
                return true;
            }

            if (patternName == "Dot")
            {
                return true;
            }

            if (patternName == "DashDot")
            {
                return true;
            }

            if (patternName == "DashDotDot")
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
