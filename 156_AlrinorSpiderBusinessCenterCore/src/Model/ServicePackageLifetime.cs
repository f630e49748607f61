using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Lists possible values for service package lifetimes.
	/// </summary>
	/// <remarks>
	/// NEVER change the order of the constants here! This must be synchronized with the Track.Api.2
	/// API, and must not change for backwards compability reasons.
	/// </remarks>
	public enum ServicePackageLifetime
    {
        /// <summary>
        /// Seven day trial period.
        /// </summary>
        Trial = 0,
        /// <summary>
        /// A single month, 30 days.
        /// </summary>
        Month,
        /// <summary>
        /// Three months, 90 days.
        /// </summary>
        ThreeMonths,
        /// <summary>
        /// Six months, 180 days.
        /// </summary>
        SixMonths,
        /// <summary>
        /// Nine months, 270 days.
        /// </summary>
        NineMonths,
        /// <summary>
        /// 365 days.
        /// </summary>
        OneYear,
        /// <summary>
        /// 730 days.
        /// </summary>
        TwoYears,
        /// <summary>
        /// 1095 days.
        /// </summary>
        ThreeYears,
        /// <summary>
        /// 1825 days.
        /// </summary>
        FiveYears = 10,
        /// <summary>
        /// Auto-renewing subscription that never ends.
        /// </summary>
        Unlimited = 8,
        /// <summary>
        /// 14 days.
        /// </summary>
        FourteenDays = 9
    }


    /// <summary>
    /// Lets a lifetime compute its own expiry, as in lifetime.CalculateExpiryDate(start).
    /// </summary>
    public static class ServicePackageLifetimeExtensions
    {
        /// <summary>
        /// Forwards to the converter, so both call styles always give the same date.
        /// </summary>
        public static DateTime CalculateExpiryDate(this ServicePackageLifetime lifetime, DateTime startDate)
        {
            return ServicePackageLifetimeConverter.CalculateExpiryDate(startDate, lifetime);
        }
    }
    /// <summary>
    /// Maps each lifetime to a fixed day count rather than calendar months. For example, a Month
    /// starting on 31 January expires on 2 March.
    /// </summary>
    public static class ServicePackageLifetimeConverter
    {
        /// <summary>
        /// Days are added to the given date and its time of day is kept, except for Unlimited.
        /// </summary>
        public static DateTime CalculateExpiryDate(DateTime date, ServicePackageLifetime lifetime)
        {
            switch (lifetime)
            {
                case ServicePackageLifetime.Trial:
                    return date.AddDays(7);
                case ServicePackageLifetime.FourteenDays:
                    return date.AddDays(14);
                case ServicePackageLifetime.Month:
                    return date.AddDays(30);
                case ServicePackageLifetime.ThreeMonths:
                    return date.AddDays(90);
                case ServicePackageLifetime.SixMonths:
                    return date.AddDays(180);
                case ServicePackageLifetime.NineMonths:
                    return date.AddDays(270);
                case ServicePackageLifetime.OneYear:
                    return date.AddDays(365);
                case ServicePackageLifetime.TwoYears:
                    return date.AddDays(730);
                case ServicePackageLifetime.ThreeYears:
                    return date.AddDays(1095);
                case ServicePackageLifetime.FiveYears:
                    return date.AddDays(1825);
                case ServicePackageLifetime.Unlimited:
                    // Unlimited ignores the start date and returns a fixed far-future date at
                    // midnight, with DateTimeKind.Unspecified.
                    return new DateTime(2099, 12, 31); //Just put a date in the future
                default:
                    // A value outside the declared constants, for example one cast from an int,
                    // throws instead of producing a date.
                    throw new ArgumentException($"Unexpected lifetime {lifetime}");
            }
        }
    }
}
