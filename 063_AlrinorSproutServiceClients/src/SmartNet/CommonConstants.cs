namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// The satellite system names that a SmartNet site lists, comma separated, in its satellite system field.
    /// </summary>
    internal static class CommonConstants
    {
        public const string SATSYSTEMS_GPS = "GPS";
        public const string SATSYSTEMS_GLONASS = "GLONASS";
        public const string SATSYSTEMS_BEIDOU = "BEIDOU";
        public const string SATSYSTEMS_GALILEO = "GALILEO";
        public const string SATSYSTEMS_IRNSS = "IRNSS";
        public const string SATSYSTEMS_QZSS = "QZSS";
    }
}
