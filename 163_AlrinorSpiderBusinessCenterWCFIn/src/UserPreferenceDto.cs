using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Data transfer object for the <see cref="Entities.UserPreference"/>s specific to a user.
    /// </summary>
    [DataContract]
    public class UserPreferenceDto
    {
        /// <summary>
        /// Name of the setting storing the <see cref="NotificationChannels"/> of <see cref="UserPreference"/>s.
        /// </summary>
        public const string NotificationChannelsKey = "NotificationChannels";
        /// <summary>
        /// Name of the setting storing the host name of the NTRIP caster to be used for the network-RTK feature.
        /// </summary>
        public const string NtripCasterHostNameKey = "NtripCasterHostName";
        /// <summary>
        /// Name of the setting storing the host port of the NTRIP caster to be used for the network-RTK feature.
        /// </summary>
        public const string NtripCasterPortNoKey = "NtripCasterPortNo";
        /// <summary>
        /// Name of the setting storing the <see cref="DashboardPanelOrder"/> of <see cref="UserPreference"/>s.
        /// </summary>
        public const string DashboardPanelOrderKey = "DashboardPanelOrder";
        /// <summary>
        /// Name of the setting storing the <see cref="RealTimeLayers"/> of <see cref="UserPreference"/>s.
        /// </summary>
        public const string RealTimeLayersKey = "RealTimeLayers";
        /// <summary>
        /// Name of the setting storing the <see cref="RealTimeClusterLayers"/> of <see cref="UserPreference"/>s.
        /// </summary>
        public const string RealTimeClusterLayersKey = "RealTimeClusterLayers";
        /// <summary>
        /// Name of the setting storing the <see cref="RealTimeCellLayers"/> of <see cref="UserPreference"/>s.
        /// </summary>
        public const string RealTimeCellLayersKey = "RealTimeCellLayers";
        /// <summary>
        /// Name of the setting storing the <see cref="SiteMapLayers"/> of <see cref="UserPreference"/>s.
        /// </summary>
        public const string SiteMapLayersKey = "SiteMapLayers";
        /// <summary>
        /// Name of the setting storing the last map position of the Real-Time map.
        /// </summary>
        public const string LastXposPositionKey = "LastXposPosition";
        /// <summary>
        /// Name of the setting storing the basemap style to be used.
        /// </summary>
        public const string BasemapStyleKey = "BasemapStyle";

        /// <summary>
        /// Prefix of the settings storing the <see cref="UserPreference"/>s related to the user application
        /// </summary>
        public const string UserAppSettingsPrefix = "UserAppSetting_";

        /// <summary>
        /// The <see cref="NtripCasterSettings"/> of the user. 
        /// </summary>
        [DataMember]
        public NtripCasterSettings NtripCaster { get; set; }
        /// <summary>
        /// The encoded and therefore numerical version of <see cref="NotificationChannels"/>.
        /// </summary>
        [DataMember]
        public int NotificationChannelsNumeric
        {
            // The contract carries the flags as an int so a client without the enum type still
            // round-trips them; any int casts back, even one with no named channel.
            get { return (int)NotificationChannels; }
            set { NotificationChannels = (NotificationChannels)value; }
        }
        /// <summary>
        /// The notification settings of the user.
        /// </summary>
        [IgnoreDataMember]
        public NotificationChannels NotificationChannels { get; set; }
        /// <summary>
        /// The JSON-encoded order of <see cref="Reports.ReportDefinitionType"/>s on the user's dashboard.
        /// </summary>
        [DataMember]
        public string DashboardPanelOrder { get; set; }
        /// <summary>
        /// The JSON-encoded list of <see cref="XposLayerInfo"/> entries that have been made visible on the real-time view map.
        /// </summary>
        [DataMember]
        public string RealTimeLayers { get; set; }
        /// <summary>
        /// The JSON-encoded list of <see cref="XposLayerInfo"/> entries of the cluster filters on real-time view map.
        /// </summary>
        [DataMember]
        public string RealTimeClusterLayers { get; set; }
        /// <summary>
        /// The JSON-encoded list of <see cref="XposLayerInfo"/> entries of the cell filters on real-time view map.
        /// </summary>
        [DataMember]
        public string RealTimeCellLayers { get; set; }
        /// <summary>
        /// The JSON-encoded list of <see cref="XposLayerInfo"/> entries that have been made visible on the site view map.
        /// </summary>
        [DataMember]
        public string SiteMapLayers { get; set; }
        /// <summary>
        /// The last active X&amp;POS position which is used to when showing the map to the user.
        /// </summary>
        [DataMember]
        public string LastXposPosition { get; set; }
        /// <summary>
        /// The Basemap type which to be used to show the map to the user.
        /// </summary>
        [DataMember]
        public int BasemapStyle { get; set; }
    }
}
