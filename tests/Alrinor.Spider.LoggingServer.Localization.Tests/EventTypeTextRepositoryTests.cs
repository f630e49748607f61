/*
 * Checks the catalogue of rover connection event texts that EventTypeTextRepository gives for each
 * visibility. The private lookup holds every event type, each with a resource key ending in
 * _PRIVATE. The public lookup has exactly three fewer entries, lacks the smart-rover rejections,
 * and marks every entry Public. The last test shows that a caller can clear a returned dictionary
 * without changing what later lookups return.
 */
using System.Linq;
using Alrinor.Spider.LoggingServer.Localization.Model;
using Xunit;

namespace Alrinor.Spider.LoggingServer.Localization.Tests
{
    public class EventTypeTextRepositoryTests
    {
        [Fact]
        public void PrivateLookupGivesTheWholeCatalogueWithPrivateTexts()
        {
            var types = new EventTypeTextRepository().GetEventTypes(RoverConnectionEventTypeVisibility.Private);

            var started = types[EventType.ConnectionStarted];
            Assert.Equal("EVENT_ROVER_CONNECTION_STARTED_PRIVATE", started.EventTextResourceDefinition);
            Assert.False(started.IsRoverNotification);
            Assert.True(types.ContainsKey(EventType.RejectedSmartRoverNotAuthorized));
            // Every entry, not just the one read above, must use a private resource key.
            Assert.All(types.Values, t => Assert.EndsWith("_PRIVATE", t.EventTextResourceDefinition));
        }

        [Fact]
        public void PublicLookupLeavesOutTheSmartRoverRejections()
        {
            var repository = new EventTypeTextRepository();
            var types = repository.GetEventTypes(RoverConnectionEventTypeVisibility.Public);

            Assert.Equal("EVENT_ROVER_REJECTED_OUTSIDE_REGION_PUBLIC", types[EventType.RejectedOutsideRegion].EventTextResourceDefinition);
            Assert.False(types.ContainsKey(EventType.RejectedSmartRoverNoSmartNet));
            // The public catalogue is exactly three entries smaller than the private one, which is
            // the allowance for the left-out smart-rover rejections.
            Assert.Equal(repository.GetEventTypes(RoverConnectionEventTypeVisibility.Private).Count - 3, types.Count);
            Assert.All(types.Values, t => Assert.Equal(RoverConnectionEventTypeVisibility.Public, t.Visibility));
        }

        [Fact]
        public void CallersCannotChangeTheCatalogue()
        {
            var repository = new EventTypeTextRepository();
            // Clearing the returned dictionary must leave the repository's catalogue untouched;
            // the next two lookups still find the entries.
            repository.GetEventTypes(RoverConnectionEventTypeVisibility.Public).Clear();

            Assert.NotEmpty(repository.GetEventTypes(RoverConnectionEventTypeVisibility.Public));
            Assert.Equal("EVENT_ROVER_NO_HEARTBEAT_PUBLIC",
                repository.GetEventTypes(RoverConnectionEventTypeVisibility.Public)[EventType.SpecialNoHeartbeat].EventTextResourceDefinition);
        }
    }
}
