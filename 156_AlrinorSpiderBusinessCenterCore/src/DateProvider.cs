using System;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core
{
    /// <summary>
    /// The system clock in the local time zone.
    /// </summary>
    public sealed class DateProvider : IDateProvider
    {
        public DateTime Now => DateTime.Now;
        public DateTime UtcNow => DateTime.UtcNow;
        public DateTime Today => DateTime.Today;
        public TimeZoneInfo TimeZoneInfo => TimeZoneInfo.Local;
    }
}
