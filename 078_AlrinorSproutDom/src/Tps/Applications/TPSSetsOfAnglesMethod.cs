namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSSetupApplication</para>
    /// </summary>
    public enum TPSSetsOfAnglesMethod
    {
        /// <summary>
        /// Same member names and order as TPSMeasureForesightMethod; this first member is the zero
        /// default.
        /// </summary>
        WihoutSkippedPoints,
        WithoutIncompleteSets,
        All,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        FaceLeftFaceRight,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        OwnStationOnly,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Cyclic,
        Full,
        Partial,
        Path,
        Through
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
