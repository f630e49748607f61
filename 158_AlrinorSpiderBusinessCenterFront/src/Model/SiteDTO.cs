/*
 * Describes one reference site: its server names and code, its position as longitude, latitude and
 * height, its receiver and antenna details, and its status flags.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public sealed class SiteDTO
    {
        public int Id { get; set; }

        public string SiteServerName { get; set; }

        public string NetworkServerHostName { get; set; }

        public string SiteCode { get; set; }

        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double Height { get; set; }

        public string ReceiverType { get; set; }

        public string ReceiverSerialNumber { get; set; }

        public string ReceiverFirmwareVersion { get; set; }

        public string AntennaType { get; set; }

        public string AntennaSerialNumber { get; set; }

        /// <summary>
        /// Connected, Started, ReceivingData, UsedForNetworkProcessing and HideFromUserInterface
        /// are independent flags, and nothing in this class keeps them consistent with each other.
        /// </summary>
        public bool Connected { get; set; }

        public bool Started { get; set; }

        public bool ReceivingData { get; set; }

        public bool UsedForNetworkProcessing { get; set; }

        public bool HideFromUserInterface { get; set; }

        /// <summary>
        /// Kept as a DateTime here, while SiteVM carries LastUpdate as a string.
        /// </summary>
        public DateTime LastUpdate { get; set; }
    }
}
