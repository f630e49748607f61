/*
 * Gives callers the local time, UTC time, today's date and a time zone through one interface
 * instead of static DateTime calls.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IDateProvider
    {
        DateTime Now { get; }
        DateTime UtcNow { get; }
        DateTime Today { get; }
        TimeZoneInfo TimeZoneInfo { get; }
    }
}
