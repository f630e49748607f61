using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Site ViewModel
    /// </summary>
    public sealed class SiteVM
    {
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        public int Id{ get; set; }

        /// <summary>
        /// Gets or sets the site server name
        /// </summary>
        public string SiteServerName { get; set; }

        /// <summary>
        /// Gets or sets the network server host name
        /// </summary>
        public string NetworkServerHostName { get; set; }

        /// <summary>
        /// Gets or sets the site code
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Gets or sets the longitude
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Gets or sets the latitude
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the height
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the receiver's firmware version
        /// </summary>
        public string ReceiverFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the receiver's type
        /// </summary>
        public string ReceiverType { get; set; }

        /// <summary>
        /// Gets or sets the receiver's serial number
        /// </summary>
        public string ReceiverSerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the antenna's type
        /// </summary>
        public string AntennaType { get; set; }

        /// <summary>
        /// Gets or sets the antenna's serial number
        /// </summary>
        public string AntennaSerialNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the receiver is connected
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the receiver is started
        /// </summary>
        public bool Started { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the receiver is receiving data
        /// </summary>
        public bool ReceivingData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the receiver is used for network processing
        /// </summary>
        public bool UsedForNetworkProcessing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the site hides from the ui
        /// </summary>
        public bool HideFromUserInterface { get; set; }

        /// <summary>
        /// Gets or sets the last update time of the receiver
        /// </summary>
        public string LastUpdate { get; set; }
    }
}
