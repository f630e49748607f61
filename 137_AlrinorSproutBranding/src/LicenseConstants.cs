namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Registry names of the licence settings and the FLEXnet server address format (port@host).
    /// </summary>
    public static class LicenseConstants
    {
        /// <summary>The key under HKLM (32-bit view) that holds the licence settings.</summary>
        public const string SproutHklmRegPath = @"Software\Alrinor Geosystems\Infinity";

        public const string SproutHkcmFloatingServerRegKey = "FLEXnet License network path";

        public const string CustomActWizArgumnets = "CustomActWizArguments";

        public const string UseProductiveClm = "UseProductivLicense";

        /// <summary>The default FLEXnet port, written before the host name.</summary>
        public const string NV_DEFAULT_PORT_STRING = "27000@";

        /// <summary>The default port on this machine.</summary>
        public const string NV_DEFAULT_SERVER_STRING = NV_DEFAULT_PORT_STRING + "localhost";
    }
}
