/*
 * Pairs an event type id with its text and a rover notification flag.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class RoverConnectionEventTypeDTO
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public bool IsRoverNotification { get; set; }
    }
}
