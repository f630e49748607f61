/*
 * Carries a fixed-site percentage together with a lower and an upper threshold for that
 * percentage.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class LiveViewSiteStatusInfo
    {
        public double FixedSitePercentage { get; set; }

        public double FixedSitesLowerboundThreshold { get; set; }

        public double FixedSitesUpperboundThreshold { get; set; }
    }
}
