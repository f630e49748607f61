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
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
