/*
 * Response shape for an event type, with the same three fields as RoverConnectionEventTypeDTO.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class RoverConnectionEventTypeVM
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public bool IsRoverNotification { get; set; }
    }
}
