namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Represents the format kind of a Gsi file.
    /// </summary>
    public enum GsiFormatKind
    {
        /// <summary>
        /// Format kind is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Contains information about points (SPS Instrument).
        /// </summary>
        Points,

        /// <summary>
        /// Contains information about measurements (TPS Instrument).
        /// </summary>
        Measurements,

        /// <summary>
        /// Contains information about level measurements (Level Instrument).
        /// </summary>
        LevelMeasurements,

        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        XYZC,
        LGENO,
        COMMANDS,
        Format16 = 1,
        Format16PowerSearch = 2,
        Format8 = 3
    }
}
