/*
 * Input that carries an event selector, an event type and a panel selector as strings.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class RinexDataAvailabilityInputModel
    {
        public string EventSelector { get; set; }

        public string EventType { get; set; }

        public string PanelSelector { get; set; }
    }
}
