/*
 * Event type id and text, flagged when it is a rover notification.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class RoverConnectionEventType
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public bool IsRoverNotification { get; set; }
    }
}
