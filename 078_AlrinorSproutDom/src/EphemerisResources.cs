namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// Default values of the GNSS processing parameters.
    /// </summary>
    internal static class EphemerisResources
    {
        public static string GNSSProcessingParameters_ANTENNA_CALIBRATION_AGENCY => Resources.EphemerisResources_GNSSProcessingParameters_ANTENNA_CALIBRATION_AGENCY;
    }
}
