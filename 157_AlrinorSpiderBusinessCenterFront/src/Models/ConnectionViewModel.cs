/*
 * One row of a connection list, with times as DateTimeOffset, coordinates as preformatted strings
 * and timings as TimeSpan.
 */
using System;
using System.Globalization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ConnectionViewModel
    {
        public int SNo { get; set; }
        public string ConnectionId { get; set; }
        public string SubscriptionId { get; set; }
        public string ArticleNumber { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public string RoverType { get; set; }
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
        public string Duration { get; set; }
        public string Lat { get; set; }
        public string Lon { get; set; }
        public string Height { get; set; }
        public bool HasDetailedConnectionLog { get; set; }
        public int CredentialId { get; set; }
        public string CredentialName { get; set; }
        public string RtkServerHostName { get; set; }
        public TimeSpan TimeToFirstData { get; set; }
        public TimeSpan NoCorrectionTime { get; set; }
        public TimeSpan SingleBaseTime { get; set; }
        public TimeSpan NetworkRtkTime { get; set; }

        /// <summary>
        /// Hours come from the floored TotalHours, so they do not wrap at a day. For example, 1 day
        /// 2:03:04 formats as "26:03:04", and 100 hours formats as "100:00:00" because d2 only sets
        /// a minimum width. The invariant culture is used regardless of the current one.
        /// </summary>
        public static string FormatDuration(TimeSpan duration)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:d2}:{1:d2}:{2:d2}",
               (int)Math.Floor(duration.TotalHours), duration.Minutes, duration.Seconds);
        }
    }
}
