/*
 * Describes one site: server and host names, site code, position, receiver and antenna details,
 * state flags and last update time.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class SiteVM
    {
        public Int32 Id { get; set; }
        public String SiteServerName { get; set; }
        public String NetworkServerHostName { get; set; }
        public String SiteCode { get; set; }
        /// <summary>
        /// Position values are plain doubles with no unit or datum attached.
        /// </summary>
        public Double Longitude { get; set; }
        public Double Latitude { get; set; }
        public Double Height { get; set; }
        public String ReceiverFirmwareVersion { get; set; }
        public String ReceiverType { get; set; }
        public String ReceiverSerialNumber { get; set; }
        public String AntennaType { get; set; }
        public String AntennaSerialNumber { get; set; }
        /// <summary>
        /// Four independent flags; nothing here keeps them consistent with each other.
        /// </summary>
        public Boolean Connected { get; set; }
        public Boolean Started { get; set; }
        public Boolean ReceivingData { get; set; }
        public Boolean UsedForNetworkProcessing { get; set; }
        public Boolean HideFromUserInterface { get; set; }
        /// <summary>
        /// LastUpdate is a string, not a DateTime, so its format is whatever the producer writes.
        /// </summary>
        public String LastUpdate { get; set; }
    }
}
