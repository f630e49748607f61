/*
 * Contract for one satellite's timeline row: its id, data, labels and owning interval or track. It
 * also carries the inclusion and exclusion windows it inherits from ITimelineWindowItem.
 */
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public partial interface ISatelliteInfoViewModel : ITimelineWindowItem, ITimelineItem
    {
        string DurationString { get; }

        bool HasSignalStrength { get; }

        GNSSSatelliteId Id { get; }

        bool IsIcon { get; set; }

        IIntervalOrTrackViewModel Parent { get; }

        GNSSSatelliteData SatelliteData { get; }

        string SatelliteNumber { get; }

        string SatelliteSystem { get; }
    }
}
