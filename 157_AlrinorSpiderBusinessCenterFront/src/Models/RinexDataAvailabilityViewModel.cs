/*
 * Settings for the RINEX data availability view: which chart access applies, and whether to show a
 * quota indicator when access is limited.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class RinexDataAvailabilityViewModel
    {
        public RinexDataAvailabilityChartsAccess ChartAccess { get; set; }

        public bool ShowRinexQuotaIndicatorIfLimited { get; set; }

        /// <summary>
        /// Both parameters are optional, so callers can leave either one out. The defaults are
        /// FromUser and true.
        /// </summary>
        public RinexDataAvailabilityViewModel(
           RinexDataAvailabilityChartsAccess chartAccess = RinexDataAvailabilityChartsAccess.FromUser,
           bool showRinexQuotaIndicatorIfLimited = true)
        {
            ChartAccess = chartAccess;
            ShowRinexQuotaIndicatorIfLimited = showRinexQuotaIndicatorIfLimited;
        }
    }
}
