namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// A color wheel.
    /// </summary>
    public abstract class ColorWheel
    {
        /// <summary>
        /// Gets the color for the specified angle.
        /// </summary>
        /// <param name="angle">The angle in degree.</param>
        public abstract DoubleColor GetColor(double angle);

        /// <summary>
        /// Gets the angle for the specified color.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <returns>The angle on the wheel.</returns>
        public abstract double GetAngle(DoubleColor color);

        /// <summary>
        /// Gets the angle for the specified HSB color.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <returns>The angle on the wheel.</returns>
        public abstract double GetAngle(AHSB color);

        /// <summary>
        /// Normalizes the specified angle to in the range [0°, 360°).
        /// </summary>
        /// <param name="angle">The angle in degree.</param>
        /// <returns>The normalized angle.</returns>
        public static double Normalize(double angle)
        {
            // The C# remainder keeps the sign of the dividend, so -30 becomes -30 here, not 330.
            angle %= 360;

            if (angle < 0)
            {
                // Moves negative results into range: -30 becomes 330. A result of -0 fails the
                // test and stays -0.
                angle += 360;
            }

            return angle;
        }

        /// <summary>
        /// Gets the color for a given angle with specified saturation.
        /// </summary>
        /// <param name="angle">The angle in degree.</param>
        /// <param name="saturation">The saturation.</param>
        /// <returns>The new color.</returns>
        public virtual DoubleColor ColorBySaturation(double angle, double saturation)
        {
            // The color goes through AHSB so only saturation changes while hue and brightness are
            // kept.
            var color = GetColor(angle).ToAHSB();
            color.S = saturation;

            return color.ToDoubleColor();
        }

        /// <summary>
        /// Gets the color for a given angle with specified brightness.
        /// </summary>
        /// <param name="angle">The angle in degree.</param>
        /// <param name="brightness">The brightness.</param>
        /// <returns>The new color.</returns>
        public virtual DoubleColor ColorByBrightness(double angle, double brightness)
        {
            // Same round trip as ColorBySaturation, but only brightness is replaced.
            var color = GetColor(angle).ToAHSB();
            color.B = brightness;

            return color.ToDoubleColor();
        }

        /// <summary>
        /// Translates the wheel angle to the RGB angle.
        /// </summary>
        /// <param name="angle">The angle to translate.</param>
        /// <returns>The translated angle.</returns>
        protected virtual double ToRGBAngle(double angle)
        {
            // The base wheel uses RGB angles as they are; subclasses with a different hue layout
            // override both methods as inverse pairs.
            return angle;
        }

        /// <summary>
        /// Translates the RGB angle to the wheel angle.
        /// </summary>
        /// <param name="angle">The angle to translate.</param>
        /// <returns>The translated angle.</returns>
        protected virtual double ToWheelAngle(double angle)
        {
            return angle;
        }
    }
}
