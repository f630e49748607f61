using Alrinor.Spider.LoggingServer.Localization.Model;
using System.Collections.Generic;

namespace Alrinor.Spider.LoggingServer.Localization
{
    /// <summary>
    /// Looks up the resource keys of the rover connection event type texts.
    /// </summary>
    public interface IEventTypeTextRepository
    {
        /// <summary>
        /// The event types of the given visibility, by event type.
        /// </summary>
        IDictionary<EventType, RoverConnectionEventTypeDefinition> GetEventTypes(RoverConnectionEventTypeVisibility visibility);
    }
}
