namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// This class contains information about the SmartNet server.
    /// </summary>
    public sealed class SmartNetServerInfo
    {
        /// <summary>
        /// This will contain the SmartNet address.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// This will contain the SmartNet country.
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// This will contain the SmartNet label.
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// This will contain the SmartNet webpage promotion.
        /// </summary>
        public string Webpage_Promotion { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SmartNetServerInfo()
        {
        }
    }
}
