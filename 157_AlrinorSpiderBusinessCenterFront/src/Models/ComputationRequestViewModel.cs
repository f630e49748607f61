/*
 * Request form model with map data from its base, adding a resubmission flag, a coordinate system
 * id and RINEX availability.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ComputationRequestViewModel : XposViewModelBaseWithMap
    {
        public bool IsSubmitAgain { get; set; }
        public int CoordinateSystemId { get; set; }
        public RinexDataAvailabilityViewModel RinexDataAvailability { get; set; }

        public bool ShowVirtualRinexSupport { get; internal set; }
    }
}
