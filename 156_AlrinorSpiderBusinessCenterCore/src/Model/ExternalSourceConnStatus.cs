namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// All four flags default to false, so an unfilled status reads as nothing configured and
    /// nothing connected.
    /// </summary>
    public sealed class ExternalSourceConnStatus
    {
        /// <summary>
        /// Is there at least one external server configured? 
        /// </summary>
        public bool ExternalServerConnectionsConfigured { get; set; }
        /// <summary>
        /// Are the external servers accessible by the BC Web Api? In other words: Are XPOS and SPS (Spider) connected?
        /// </summary>
        public bool ExternalServerConnectionsAccessible { get; set; }
        /// <summary>
        /// Is the XPOS server accessible by the BC Web Api instance
        /// </summary>
        public bool IsXposServerConnected { get; set; }
        /// <summary>
        /// Is the SPS (Spider) server accessible by the BC Web Api instance
        /// </summary>
        public bool IsSpiderServerConnected { get; set; }
    }
}
