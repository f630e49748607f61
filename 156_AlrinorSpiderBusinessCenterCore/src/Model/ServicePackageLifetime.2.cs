/*
 * Service package lifetime choices; the numbers are not in duration order, since FourteenDays (9)
 * and FiveYears (10) come after Unlimited (8).
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum ServicePackageLifetime
    {
        Trial           = 0,
        Month           = 1,
        ThreeMonths     = 2,
        SixMonths       = 3,
        NineMonths      = 4,
        OneYear         = 5,
        TwoYears        = 6,
        ThreeYears      = 7,
        Unlimited       = 8,
        FourteenDays    = 9,
        FiveYears       = 10
    }
}
