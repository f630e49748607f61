namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Angle conversions of plain values.
    /// </summary>
    public static class AngleExtensions
    {
        /// <summary>
        /// Converts a radian value to an angle wrapped into 0 to 2 PI.
        /// </summary>
        public static double ToAngle(this double value)
        {
            return Angle.ToValue(value, AngularUnit.Radians);
        }

        /// <summary>
        /// Converts a radian vertical angle with the vertical angle rules of
        /// <see cref="Angle.ToVerticalValue"/>.
        /// </summary>
        public static double ToVerticalAngle(this double value)
        {
            return Angle.ToVerticalValue(value, AngularUnit.Radians);
        }

        /// <summary>
        /// Converts a vertical angle in the given unit to radians, with the vertical angle rules of
        /// <see cref="Angle.ToVerticalValue"/>.
        /// </summary>
        public static double ToVerticalAngle(this double value, AngularUnit unit)
        {
            return Angle.ToVerticalValue(value, unit);
        }
    }
}
