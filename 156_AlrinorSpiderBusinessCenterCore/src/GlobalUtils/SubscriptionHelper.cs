using System;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Core.GlobalUtils
{
    /// <summary>
    /// All helpers will help to generate random numbers, ids, etc. related to subscriptions
    /// </summary>
    public static class SubscriptionHelper
    {
        /// <summary>
        /// One shared Random instance. It is not thread-safe when used concurrently.
        /// </summary>
        private static readonly Random Random = new Random();
        private const string AlphaNumerics = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        public const string HyphenDelimiter = "-";
        public const string SbcCreatedSubscriptionPrefix = "LE-";
        
        /// <summary>
        /// This is the format for subscriptionId if the sbc creates its own as for trial:
        /// prefix, random string (10 alphanumeric characters), hyphen, then 2-digit year, day of year,
        /// 2-digit hour (24 hour format), 2-digit minute and 2-digit seconds
        /// </summary>
        /// <returns></returns>
        public static string GenerateRandomSubscriptionId()
        {
            // Ten characters chosen from A-Z and 0-9.
            var randomAlphaNumeric = new string(Enumerable.Repeat(AlphaNumerics, 10).Select(s => s[SubscriptionHelper.Random.Next(s.Length)]).ToArray());

            // Uses local time.
            var now = DateTime.Now;

            // The day of year is not padded, so the length varies: 5 Feb 2024 10:07:09 gives
            // "243610079", but 30 Dec gives "2436410...".
            var dateString = $"{now:yy}{now.DayOfYear}{now:HH}{now:mm}{now:ss}";
            return SbcCreatedSubscriptionPrefix + randomAlphaNumeric + HyphenDelimiter + dateString;
        }

        public static bool IsSBCCreated(string subscriptionId)
        {
            // Ordinal-sensitive prefix check depends on culture; a null id throws.
            return subscriptionId.StartsWith(SbcCreatedSubscriptionPrefix);
        }
    }
}
