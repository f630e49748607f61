/*
 * Gives the English texts for device type names and the allowed/blocked tooltips, keyed by
 * resource id. The table is built once and exposed only as a read-only dictionary.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.LocalizedStrings
{
    /// <summary>
    /// The device list's texts.
    /// </summary>
    internal static class DeviceTexts
    {
        /// <summary>
        /// The default comparer is ordinal and case-sensitive, so a lookup key must match these ids
        /// exactly.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> English = new Dictionary<string, string>
        {
            ["IDS_DEVICE_TYPE_ROVER"] = "GNSS Rover",
            ["IDS_DEVICE_TYPE_MOBILE"] = "Mobile",
            ["IDS_DEVICE_TYPE_ALRINOR_SENSOR"] = "Alrinor Sensor",
            ["IDS_DEVICES_VIEW_ALLOWED_TOOLTIP"] = "Allowed",
            ["IDS_DEVICES_VIEW_BLOCKED_TOOLTIP"] = "Blocked",
        };
    }
}
