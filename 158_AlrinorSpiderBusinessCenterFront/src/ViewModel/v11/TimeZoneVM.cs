/*
 * Describes one time zone by id, display name, daylight saving flag and UTC offset.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class TimeZoneVM
    {
        public String Id { get; set; }
        public String DisplayName { get; set; }
        public Boolean SupportsDaylightSavingTime { get; set; }
        /// <summary>
        /// The offset is held as a TimeSpan, so it can be negative.
        /// </summary>
        public TimeSpan UtcOffset { get; set; }
    }

}
