namespace Alrinor.Sprout.Licensing
{
    /// <summary>
    /// Where the licence client looks for licences.
    /// </summary>
    internal static class LicensingManager
    {
        /// <summary>
        /// The FLEXnet licence network path of the settings, environment variables expanded.
        /// </summary>
        public static string GetLicensePath()
        {
            return LicenseSettings.Instance.FloatingServer;
        }
    }
}
