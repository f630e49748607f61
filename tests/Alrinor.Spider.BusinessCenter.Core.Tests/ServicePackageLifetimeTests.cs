/*
 * Checks expiry dates: each lifetime adds a fixed number of days, Unlimited gives one fixed end
 * date, and an undefined enum value throws.
 */
using System;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Core.Tests
{
    public class ServicePackageLifetimeTests
    {
        [Fact]
        public void ExpiryCountsFixedDaysExceptForUnlimited()
        {
            var start = new DateTime(2024, 1, 31, 8, 30, 0);

            // Month counts 30 days, which from this start in a leap year lands one day past a
            // calendar month. FiveYears counts 5 × 365 = 1825 days, with no leap day.
            Assert.Equal(new DateTime(2024, 3, 1, 8, 30, 0), ServicePackageLifetime.Month.CalculateExpiryDate(start));
            Assert.Equal(start.AddDays(14), ServicePackageLifetime.FourteenDays.CalculateExpiryDate(start));
            Assert.Equal(start.AddDays(1825), ServicePackageLifetime.FiveYears.CalculateExpiryDate(start));
            Assert.Equal(new DateTime(2099, 12, 31), ServicePackageLifetime.Unlimited.CalculateExpiryDate(start));
            Assert.Throws<ArgumentException>(() => ((ServicePackageLifetime)42).CalculateExpiryDate(start));
        }
    }
}
