/*
 * Holds a user's preferences together with the string keys for each preference and a fixed list of
 * permitted app-setting keys. Most key constants equal a property name, e.g.
 * DashboardPanelOrderKey is "DashboardPanelOrder", but the two NTRIP caster keys differ from the
 * NtripCaster property.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class UserPreferenceDto
    {
        public const string NotificationChannelsKey = "NotificationChannels";
        public const string NtripCasterHostNameKey = "NtripCasterHostName";
        public const string NtripCasterPortNoKey = "NtripCasterPortNo";
        public const string DashboardPanelOrderKey = "DashboardPanelOrder";
        public const string RealTimeLayersKey = "RealTimeLayers";
        public const string RealTimeClusterLayersKey = "RealTimeClusterLayers";
        public const string RealTimeCellLayersKey = "RealTimeCellLayers";
        public const string SiteMapLayersKey = "SiteMapLayers";
        public const string LastXposPositionKey = "LastXposPosition";
        public const string BasemapStyleKey = "BasemapStyle";
        public const string UserAppSettingsPrefix = "UserAppSetting_";
        public NtripCasterSettings NtripCaster { get; set; }
        public NotificationChannels NotificationChannels { get; set; }

        public string DashboardPanelOrder { get; set; }
        public string RealTimeLayers { get; set; }
        public string RealTimeClusterLayers { get; set; }
        public string RealTimeCellLayers { get; set; }
        public string SiteMapLayers { get; set; }
        public string LastXposPosition { get; set; }
        /// <summary>
        /// Being an int, an unset style reads as 0 rather than null like the string preferences.
        /// </summary>
        public int BasemapStyle { get; set; }

        /// <summary>
        /// The fixed array is exposed only as IEnumerable, so this type offers no way to add or
        /// remove keys.
        /// </summary>
        public static readonly IEnumerable<string> AllowedUserAppSettingKeys = new[] { "a", "b", "c", "test_key" };
    }
}
