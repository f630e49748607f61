/*
 * Wraps an array of TimeZoneVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class TimeZonesVM
    {
        public TimeZoneVM[] TimeZones { get; set; }
    }
}
