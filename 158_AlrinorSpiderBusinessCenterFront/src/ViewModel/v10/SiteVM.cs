/*
 * Response shapes for sites: SitesVM wraps an array, and SiteVM carries the same position,
 * receiver, antenna and status fields as SiteDTO.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class SitesVM
    {
        public SiteVM[] Sites { get; set; }
    }

    public sealed class SiteVM
    {
        public int Id { get; set; }

        public string SiteServerName { get; set; }

        public string NetworkServerHostName { get; set; }

        public string SiteCode { get; set; }

        /// <summary>
        /// Longitude, latitude and height are plain doubles with no range checks in this class.
        /// </summary>
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double Height { get; set; }

        public string ReceiverFirmwareVersion { get; set; }

        public string ReceiverType { get; set; }

        public string ReceiverSerialNumber { get; set; }

        public string AntennaType { get; set; }

        public string AntennaSerialNumber { get; set; }

        public bool Connected { get; set; }

        public bool Started { get; set; }

        public bool ReceivingData { get; set; }

        public bool UsedForNetworkProcessing { get; set; }

        public bool HideFromUserInterface { get; set; }

        /// <summary>
        /// A string here, unlike the DateTime in SiteDTO, so whatever fills it decides the text
        /// format.
        /// </summary>
        public string LastUpdate { get; set; }
    }
}
