/*
 * Adds RINEX data availability data to the inherited server URLs, tokens and connection id.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class XposUsageModel : XposViewModelBase
    {
        public RinexDataAvailabilityViewModel RinexDataAvailability { get; set; }
    }
}
