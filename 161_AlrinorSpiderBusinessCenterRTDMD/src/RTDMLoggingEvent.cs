using Alrinor.Spider.SpiderBasics;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Logging event with Spider Rover Event as body.
    /// </summary>
    public class RTDMLoggingEvent : RTDMEvent
    {
        /// <summary>
        /// Create empty object.
        /// </summary>
        public RTDMLoggingEvent()
        {
        }

        /// <summary>
        /// Create object with Spider Rover Event Status defined.
        /// </summary>
        /// <param name="roverEventStatus">Defines the status of the event which will be logged.</param>
        public RTDMLoggingEvent(SpiderRoverEventStatus roverEventStatus)
        {
            // EventTime is taken from the rover status epoch and converted to UTC, so the rover
            // status must not be null.
            this.EventTime = roverEventStatus.RoverStatus.EpochTime.ToDateTimeOffset().UtcDateTime;
            this.RoverEventStatus = roverEventStatus;
        }

        /// <summary>
        /// Spider Rover Event Status
        /// </summary>
        public SpiderRoverEventStatus RoverEventStatus { get; set; }
    }
}
