namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;

    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSSetupApplication</para>
    /// </summary>
    [Flags]
    public enum SetupCalculationOptions
    {
        /// <summary>
        /// No auto calculation
        /// </summary>
        None = 0,

        /// <summary>
        /// Calculates the position.
        /// </summary>
        Position = 1 << 0,

        /// <summary>
        /// Calculates the height.
        /// </summary>
        Height = 1 << 1,

        /// <summary>
        /// Calculates the orientation.
        /// </summary>
        Orientation = 1 << 2,

        /// <summary>
        /// The resulting setup scale factor is used to scale all subsequent measurements.
        /// </summary>
        /// <remarks>Applies only to KnownBacksight &amp; MultipleBacksight setup method.</remarks>
        Scale = 1 << 3
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
