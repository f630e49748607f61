/*
 * Declares three enum members whose numeric values, 0 to 2, follow their declaration order.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSSetupApplication</para>
    /// </summary>
    public enum TPSMeasureForesightMethod
    {
        /// <summary>
        /// Value 0, so it is also the default of any unassigned field of this type.
        /// </summary>
        WihoutSkippedPoints,
        WithoutIncompleteSets,
        All
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
