/*
 * Describes a time zone by id, base UTC offset, display name and daylight saving support.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public sealed class TimeZoneDTO
    {
        public string Id { get; set; }

        public TimeSpan BaseUtcOffset { get; set; }

        public string DisplayName { get; set; }

        public bool SupportsDaylightSavingTime { get; set; }
    }
}
