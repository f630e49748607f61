/*
 * Describes one rover connection event type by numeric id, display text and notification flag.
 */
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RoverConnectionEventTypeVM
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public bool IsRoverNotification { get; set; }
    }
}
